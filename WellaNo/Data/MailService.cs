/*
 * Sends one HTML email per call over SMTP with MailKit, reading the server, port, sender and
 * credentials from the MailSettings configuration section each time. SendMail builds the message
 * from MailData, connects, logs in if a user name is set, sends and disconnects. It returns true
 * when all of these succeed and false on any exception.
 */
using MailKit.Net.Smtp;
using MailKit.Security;
using Microsoft.Extensions.Configuration;
using MimeKit;
using WellaNo.Models;

namespace WellaNo.Data
{
    public partial class MailService : IMailService
    {
        private readonly IConfiguration _configuration;

        public MailService(IConfiguration configuration)
        {
            _configuration = configuration;
        }

        public bool SendMail(MailData mailData)
        {
            try
            {
                // The settings are read again on every call. A missing or non-numeric port makes
                // int.Parse throw, and the method then returns false.
                var settings = new MailSettings
                {
                    Server = _configuration["MailSettings:Server"],
                    Port = int.Parse(_configuration["MailSettings:Port"]),
                    SenderName = _configuration["MailSettings:SenderName"],
                    SenderEmail = _configuration["MailSettings:SenderEmail"],
                    UserName = _configuration["MailSettings:UserName"],
                    Password = _configuration["MailSettings:Password"]
                };

                var message = new MimeMessage();
                message.From.Add(new MailboxAddress(settings.SenderName, settings.SenderEmail));
                message.To.Add(new MailboxAddress(mailData.EmailToName, mailData.EmailToId));
                message.Subject = mailData.EmailSubject;
                message.Body = new TextPart("html") { Text = mailData.EmailBody };

                using var client = new SmtpClient();
                // With Auto, MailKit chooses SSL or STARTTLS based on the port and what the server
                // supports.
                client.Connect(settings.Server, settings.Port, SecureSocketOptions.Auto);
                // When no user name is configured, the message is sent without logging in.
                if (!string.IsNullOrEmpty(settings.UserName))
                {
                    client.Authenticate(settings.UserName, settings.Password);
                }
                client.Send(message);
                client.Disconnect(true);
                return true;
            }
            catch
            {
                // The exception is discarded, so callers learn only that sending failed and not
                // why.
                return false;
            }
        }
    }
}
