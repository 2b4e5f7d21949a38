/*
 * Holds the UserID and Pwd strings submitted at login.
 */
namespace WellaNo.Models
{
    public class UserLoginModel
    {
        public string UserID { get; set; }
        public string Pwd { get; set; }
    }
}
