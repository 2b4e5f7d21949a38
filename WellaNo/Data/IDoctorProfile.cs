/*
 * Declares a profile lookup by user ID and password, and an async password update.
 */
using WellaNo.Models;
namespace WellaNo.Data
{
    public interface IDoctorProfile
    {
        Task<IEnumerable<DoctorProfileModel>> GetDoctorProfile(string UserID, string Pwd);
        Task UpdatePassword(ChangePwdModel changePwd);
    }
}
