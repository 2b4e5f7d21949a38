/*
 * Carries an EmpID with two phone strings and a PasswordHash string; nothing here computes the
 * hash.
 */
namespace WellaNo.Models
{
    public class ProfileModel
    {
        public int EmpID { get; set; }
        public string PersonalMobile { get; set; }
        public string OfficeMobile { get; set; }
        public string PasswordHash { get; set; }
    }
}
