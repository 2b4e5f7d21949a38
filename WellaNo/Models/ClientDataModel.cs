/*
 * Flat holder for one client's name, contact, address and picture fields, a Pwd string and an
 * IsActive integer; no property has validation or a default beyond its type's.
 */
namespace WellaNo.Models
{
    public class ClientDataModel
    {
        public int PrsnID { get; set; }
        public string ClientName { get; set; }
        public string Speciality { get; set; }
        public string WrkAdrs { get; set; }
        public string ProfilePicPath { get; set; }
        public string CellPh { get; set; }
        public string Email { get; set; }
        public string FaxNo { get; set; }
        public string WrkPh { get; set; }
        public string Pwd { get; set; }
        public int IsActive { get; set; }

    }
}
