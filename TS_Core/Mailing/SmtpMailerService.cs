using System.Net;
using System.Net.Mail;

namespace Jalbeno.Core.Mailing
{
    /// <summary>Sends mails over SMTP from one <see cref="SendMailAccount"/>.</summary>
    public class SmtpMailerService
    {
        private readonly SendMailAccount m_account;

        public SmtpMailerService(SendMailAccount account)
        {
            m_account = account;
        }

        /// <summary>Sends a plain text mail to the receivers, separated by ';' or ','.</summary>
        public void SendMailTo(string receivers, string subject, string body)
        {
            using (var message = new MailMessage { From = new MailAddress(m_account.SenderAddress), Subject = subject, Body = body })
            using (var client = new SmtpClient(m_account.SmtpServer, m_account.Port) { EnableSsl = m_account.EnableSsl })
            {
                message.To.Add(receivers.Replace(';', ','));
                if (!string.IsNullOrEmpty(m_account.UserName))
                    client.Credentials = new NetworkCredential(m_account.UserName, m_account.Password);
                client.Send(message);
            }
        }
    }
}
