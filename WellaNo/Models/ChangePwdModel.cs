/*
 * Bundles a PrsnID with old and new password strings, an ActiveInactive integer flag and a picture
 * path.
 */
namespace WellaNo.Models
{
    public class ChangePwdModel
    {
        public int PrsnID { get; set; }
        public string OldPwd { get; set; }
        public string Pwd { get; set; }
        public int ActiveInactive { get; set; }
        public string ProfilePicPath { get; set; }
    }
}
