using System.Collections.Generic;
using Jalbeno.DataClasses.Kontakt;
using Jalbeno.Framework.Mail;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>Sending mails from the client.</summary>
    public interface IMailerService
    {
        /// <summary>The name of the mailer (its class), by which the mailing dialog tells them apart.</summary>
        string Name { get; }

        /// <summary>A mail to the persons of the distribution list (their e-mail addresses), with an optional attachment.</summary>
        void SendMailTo(ts_DataVerteiler mailingList, string subject, string body, AttachmentInfo? attachment);

        /// <summary>A mail to addresses (separated by ';' or ','; cc and bcc may be empty), with an optional attachment.</summary>
        void SendMailTo(string to, string cc = null, string bcc = null, string subject = null, string body = null, AttachmentInfo? attachment = null);

        /// <summary>A mail to the persons of the distribution lists, with the files attached.</summary>
        void SendMailTo(IEnumerable<ts_DataVerteiler> mailingLists, string subject, string body, IEnumerable<string> attachmentFiles);

        /// <summary>A mail to addresses (cc and bcc may be null), with attachments; isHtml tells whether the body is HTML.</summary>
        void SendMailTo(string[] to, string[] cc, string[] bcc, string subject, string body, AttachmentInfo[] attachments, bool isHtml);
    }
}
