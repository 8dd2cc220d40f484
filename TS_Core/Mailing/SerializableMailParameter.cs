using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Mailing;

namespace Jalbeno.Framework.Mail
{
    /// <summary>The texts of a mailing as kept in the settings.</summary>
    public class SerializableMailParameter
    {
        public string Subject { get; set; }

        public string Body { get; set; }

        public string BodyText { get; set; }

        /// <summary>The texts with the mailer: SMTP through the account, else the program's mailer.</summary>
        public MailParameter ToMailParameter(SendMailAccount account)
        {
            return new MailParameter
            {
                Subject = Subject,
                Body = Body,
                BodyText = BodyText,
                MailerService = account != null ? new SmtpMailerService(account) : Dependency.Resolve<IMailerService>()
            };
        }
    }
}
