/*
 * Declares a synchronous mail send that reports its outcome as a bool.
 */
using WellaNo.Models;

namespace WellaNo.Data
{
    public interface IMailService
    {
        bool SendMail(MailData mailData);
    }
}
