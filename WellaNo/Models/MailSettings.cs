/*
 * Holds the mail connection values: server, integer port, sender name and address, and the login
 * name and password as plain strings.
 */
namespace WellaNo.Models
{
    // SMTP settings
    public class MailSettings
    {
        public string Server { get; set; }

        public int Port { get; set; }

        public string SenderName { get; set; }

        public string SenderEmail { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }
    }
}
