using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Mail;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Kontakt;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Mail;

namespace Jalbeno.Core.Mailing
{
    /// <summary>Sends mails over SMTP from one <see cref="SendMailAccount"/>.</summary>
    public class SmtpMailerService : IMailerService
    {
        public string Name
        {
            get { return GetType().Name; }
        }

        private readonly SendMailAccount m_account;

        public SmtpMailerService(SendMailAccount account)
        {
            m_account = account;
        }

        /// <summary>Sends a plain text mail to the receivers, separated by ';' or ','.</summary>
        public void SendMailTo(string receivers, string subject, string body)
        {
            SendMailTo(receivers, null, null, subject, body, null);
        }

        /// <summary>
        /// Sends the mail to the e-mail addresses of the persons the distribution list selects (its SQL
        /// condition on the persons); a list without condition or addresses gets no mail.
        /// </summary>
        public void SendMailTo(ts_DataVerteiler mailingList, string subject, string body, AttachmentInfo? attachment)
        {
            if (string.IsNullOrWhiteSpace(mailingList.SQL))
                return;
            string receivers = string.Join(",", new ts_DataPersonal_C(ts_evt.aktConnection, new PersonFilter { Where = mailingList.SQL })
                                                    .Select(p => p.Mail).Where(m => !string.IsNullOrEmpty(m)).Distinct());
            if (receivers.Length > 0)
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

        /// <summary>A mail to the e-mail addresses of the persons; persons without address get none.</summary>
        public void SendMailTo(IEnumerable<ts_DataPersonal> to, IEnumerable<ts_DataPersonal> cc, IEnumerable<ts_DataPersonal> bcc, string subject, string body)
        {
            SendMailTo(MailFiles.Addresses(to), MailFiles.Addresses(cc), MailFiles.Addresses(bcc), subject, body, null, false);
        }

        public void SendMailTo(string[] to, string[] cc, string[] bcc, string subject, string body, AttachmentInfo[] attachments, bool isHtml)
        {
            using (var message = new MailMessage { From = new MailAddress(m_account.SenderAddress), Subject = subject, Body = body, IsBodyHtml = isHtml })
            using (var client = new SmtpClient(m_account.SmtpServer, m_account.Port) { EnableSsl = m_account.EnableSsl })
            {
                MailFiles.Fill(message, to, cc, bcc, attachments);
                if (!string.IsNullOrEmpty(m_account.UserName))
                    client.Credentials = new NetworkCredential(m_account.UserName, m_account.Password);
                client.Send(message);
            }
        }
    }
}
