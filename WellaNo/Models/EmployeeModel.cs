/*
 * Flat employee record keyed by PrsnID with name, work and billing address, contact, access flag,
 * user-level and status fields. It has no behaviour, so every value is set and read as is.
 */
namespace WellaNo.Models
{
    public class EmployeeModel
    {
        public int PrsnID { get; set; }
        public string FstName { get; set; }
        public string MiddleName { get; set; }
        /// <summary>
        /// The surname property is LstName here, whereas DoctorProfileModel names it LastName, so
        /// copying between the two cannot rely on matching names for this field.
        /// </summary>
        public string LstName { get; set; }
        public string Speciality { get; set; }
        public string GrpID { get; set; }
        public string UserID { get; set; }
        public string Pwd { get; set; }
        public string WrkAdrs1 { get; set; }
        public string WrkAdrs2 { get; set; }
        public string WrkCity { get; set; }
        public string WrkState { get; set; }
        public string WrkZip { get; set; }
        public string WrkPh { get; set; }
        public string Extn { get; set; }
        public string CellPh { get; set; }
        public string FaxNo { get; set; }
        public string Email { get; set; }
        public string BillAdrs1 { get; set; }
        public string BillAdrs2 { get; set; }
        public string BillCity { get; set; }
        public string BillState { get; set; }
        public string BillZip { get; set; }
        /// <summary>
        /// DownLoadAc is an integer here, like FaxAc and EmailAc.
        /// </summary>
        public int DownLoadAc { get; set; }
        public int FaxAc { get; set; }
        public int EmailAc { get; set; }
        public int UserLvl { get; set; }
        public int IsActive { get; set; }
        public string DateCreated { get; set; }
        public int ProfilePrsnID { get; set; }
        public string ProfilePicPath { get; set; }
    }
}
