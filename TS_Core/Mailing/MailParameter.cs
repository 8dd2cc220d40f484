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

        /// <summary>The files sent with the mail (images of the body among them).</summary>
        public System.Collections.Generic.List<AttachmentInfo> Attachments { get; set; }

        /// <summary>The texts to keep in the settings.</summary>
        public SerializableMailParameter ToSerializableMailParameter()
        {
            return new SerializableMailParameter { Subject = Subject, Body = Body, BodyText = BodyText };
        }
    }
}
