/*
 * Declares an async forgot-password lookup by a doctor ID string and an email.
 */
using WellaNo.Models;
namespace WellaNo.Data
{
    public interface IForgotPassword
    {
        Task<IEnumerable<ForgotPasswordModel>> GetForgotPassword(string DctrID, string Email);
    }
}
