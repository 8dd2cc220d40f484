using Jalbeno.Core.Mailing;

namespace Jalbeno.Framework.Mail
{
    /// <summary>The texts of a mailing as kept in the settings.</summary>
    public class SerializableMailParameter
    {
        public string Subject { get; set; }

        public string Body { get; set; }

        public string BodyText { get; set; }

        /// <summary>The texts with the SMTP mailer through the account (null: the caller sets the global one).</summary>
        public MailParameter ToMailParameter(SendMailAccount account)
        {
            return new MailParameter
            {
                Subject = Subject,
                Body = Body,
                BodyText = BodyText,
                MailerService = new SmtpMailerService(account)
            };
        }
    }
}
