/*
 * Describes one employee entry with an integer EmployeeID and string fields for name, identifier,
 * gender, contact numbers, email and a photo value.
 */
namespace WellaNo.Models
{
    public class DoctorUserModel
    {
        public int EmployeeID { get; set; }
        public string EmployeeName { get; set; }
        public string Employee_UID { get; set; }
        public string Gender { get; set; }
        public string Email_ID { get; set; }
        public string Perm_Mobile { get; set; }
        public string Corr_Mobile { get; set; }
        public string Photo { get; set; }
    }
}
