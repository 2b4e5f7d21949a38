/*
 * Holds one outgoing message's recipient address and name, subject, body and an extra Address
 * string.
 */
namespace WellaNo.Models
{
    public class MailData
    {
        public string EmailToId { get; set; }

        public string EmailToName { get; set; }

        public string EmailSubject { get; set; }

        public string EmailBody { get; set; }

        public string Address { get; set; }
    }
}
