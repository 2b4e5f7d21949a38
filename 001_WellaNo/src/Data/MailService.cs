using Microsoft.Extensions.Configuration;

namespace WellaNo.Data
{
    public partial class MailService : IMailService
    {
        /// <summary>
        /// Holds the whole application configuration, not only a mail section, so mail keys are
        /// read from it by name.
        /// </summary>
        private readonly IConfiguration _mailSettings;

        public MailService(IConfiguration configuration)
        {
            _mailSettings = configuration;
        }
    }
}
