using Jalbeno.Core.Interfaces;

namespace Jalbeno.Framework.Mail
{
    /// <summary>The texts of a mailing (the body as HTML and as plain text; fields in them are filled per receiver) and the mailer that sends it.</summary>
    public class MailParameter
    {
        public string Subject { get; set; }

        public string Body { get; set; }

        public string BodyText { get; set; }

        public IMailerService MailerService { get; set; }
    }
}
