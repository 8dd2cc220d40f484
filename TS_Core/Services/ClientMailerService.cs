/*
 * All mail ends in the array overload, where SmtpClient writes the message as a file into
 * MailFolder instead of sending it over the network. The string overload splits its address lists
 * with MailFiles and always sends plain text. The single-list overload first turns the list's SQL
 * into person addresses, and the multi-list overload hands the work to MailFiles.Send.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.Mailing;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Kontakt;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Mail;

namespace Jalbeno.Core.Services
{
    /// <summary>
    /// The IMailerService registered by the program start: it writes each mail as a message file
    /// (.eml) into MailFolder, from where the user's mail program sends it.
    /// </summary>
    public class ClientMailerService : IMailerService
    {
        public string Name
        {
            // The runtime type name, so a subclass reports its own name.
            get { return GetType().Name; }
        }

        public ClientMailerService()
        {
            MailFolder = Path.Combine(Path.GetTempPath(), "Jalbeno", "Mails");
        }

        /// <summary>The folder the message files are written to.</summary>
        public string MailFolder { get; set; }

        public void SendMailTo(ts_DataVerteiler mailingList, string subject, string body, AttachmentInfo? attachment)
        {
            // The list's SQL is the persons' where-clause. Their non-empty addresses, each once,
            // are joined with commas; an empty SQL gives no receivers.
            string receivers = string.IsNullOrWhiteSpace(mailingList.SQL) ? string.Empty
                : string.Join(",", new ts_DataPersonal_C(ts_evt.aktConnection, new PersonFilter { Where = mailingList.SQL }).Select(p => p.Mail).Where(m => !string.IsNullOrEmpty(m)).Distinct());
            SendMailTo(receivers, null, null, subject, body, attachment);
        }

        public void SendMailTo(string to, string cc = null, string bcc = null, string subject = null, string body = null, AttachmentInfo? attachment = null)
        {
            SendMailTo(MailFiles.Split(to), MailFiles.Split(cc), MailFiles.Split(bcc), subject, body, attachment == null ? new AttachmentInfo[0] : new[] { attachment.Value }, false);
        }

        public void SendMailTo(IEnumerable<ts_DataVerteiler> mailingLists, string subject, string body, IEnumerable<string> attachmentFiles)
        {
            MailFiles.Send(this, mailingLists, subject, body, attachmentFiles);
        }

        public void SendMailTo(string[] to, string[] cc, string[] bcc, string subject, string body, AttachmentInfo[] attachments, bool isHtml)
        {
            // The pickup directory must exist before Send; CreateDirectory does nothing when it
            // already does.
            Directory.CreateDirectory(MailFolder);
            // A MailMessage needs a sender, so the Windows user name at localhost is used.
            using (var message = new MailMessage { From = new MailAddress(System.Environment.UserName + "@localhost"), Subject = subject ?? string.Empty, Body = body ?? string.Empty, IsBodyHtml = isHtml })
            using (var client = new SmtpClient { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory, PickupDirectoryLocation = MailFolder })
            {
                // Marks the file as unsent, so a mail program opens it as a draft to send.
                message.Headers.Add("X-Unsent", "1");
                MailFiles.Fill(message, to, cc, bcc, attachments);
                client.Send(message);
            }
        }
    }
}
