/*
 * Groups a UserID, Pwd, Email and three name parts for the forgotten-password flow.
 */
namespace WellaNo.Models
{
    public class ForgotPasswordModel
    {
        public string UserID { get; set; }
        public string Pwd { get; set; }
        public string Email { get; set; }
        public string FstName { get; set; }
        public string MiddleName { get; set; }
        public string LstName { get; set; }
    }
}
