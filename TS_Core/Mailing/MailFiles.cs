/*
 * Gathers mail addresses and attachments for the mailer services. Send turns each distribution
 * list's SQL filter into persons, collects their distinct, non-empty addresses and sends one mail
 * through the mailer with the files opened as streams. Addresses and Split turn persons or a
 * separated address string into arrays, and Fill adds such arrays and attachments to a
 * MailMessage.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Kontakt;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Mail;

namespace Jalbeno.Core.Mailing
{
    /// <summary>What the mailer services share: receivers of distribution lists and persons, files as attachments.</summary>
    internal static class MailFiles
    {
        /// <summary>Sends one mail to the persons of all the lists, with the files; lists without addresses get no mail.</summary>
        public static void Send(IMailerService mailer, IEnumerable<ts_DataVerteiler> mailingLists, string subject, string body, IEnumerable<string> attachmentFiles)
        {
            // Lists with a blank SQL are skipped, and an address found in several lists is kept
            // once.
            string[] receivers = mailingLists.Where(l => !string.IsNullOrWhiteSpace(l.SQL))
                .SelectMany(l => new ts_DataPersonal_C(ts_evt.aktConnection, new PersonFilter { Where = l.SQL }))
                .Select(p => p.Mail).Where(m => !string.IsNullOrEmpty(m)).Distinct().ToArray();
            // With no address, no file is opened and no mail is sent.
            if (receivers.Length == 0)
                return;
            // Each file is opened for reading and shown under its file name only.
            AttachmentInfo[] attachments = (attachmentFiles ?? Enumerable.Empty<string>())
                .Select(f => new AttachmentInfo { Stream = File.OpenRead(f), DisplayName = Path.GetFileName(f) }).ToArray();
            try
            {
                mailer.SendMailTo(receivers, null, null, subject, body, attachments, false);
            }
            finally
            {
                // Being in finally, the streams are closed whether sending succeeds or throws.
                foreach (AttachmentInfo attachment in attachments)
                    attachment.Stream.Dispose();
            }
        }

        public static string[] Addresses(IEnumerable<ts_DataPersonal> persons)
        {
            // A null sequence gives null, not an empty array; null persons and persons without an
            // address are left out, and duplicates stay.
            return persons == null ? null : persons.Where(p => p != null && !string.IsNullOrEmpty(p.Mail)).Select(p => p.Mail).ToArray();
        }

        /// <summary>The addresses of a list separated by ';' or ','.</summary>
        public static string[] Split(string addresses)
        {
            return (addresses ?? string.Empty).Split(new[] { ';', ',' }, System.StringSplitOptions.RemoveEmptyEntries).Select(a => a.Trim()).Where(a => a.Length > 0).ToArray();
        }

        public static void Fill(MailMessage message, string[] to, string[] cc, string[] bcc, AttachmentInfo[] attachments)
        {
            // A null array adds no address.
            foreach (string address in to ?? new string[0])
                message.To.Add(address);
            foreach (string address in cc ?? new string[0])
                message.CC.Add(address);
            foreach (string address in bcc ?? new string[0])
                message.Bcc.Add(address);
            foreach (AttachmentInfo attachment in attachments ?? new AttachmentInfo[0])
            {
                // Mono refuses a null content id; an attachment without one (a plain file) keeps none.
                var mailAttachment = new Attachment(attachment.OpenContent(), attachment.DisplayName);
                if (attachment.ContentId != null)
                    mailAttachment.ContentId = attachment.ContentId;
                message.Attachments.Add(mailAttachment);
            }
        }
    }
}
