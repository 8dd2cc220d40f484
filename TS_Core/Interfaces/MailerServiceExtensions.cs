using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Mail;

namespace Jalbeno.Core.Interfaces
{
    public static class MailerServiceExtensions
    {
        /// <summary>Sends the mail to the persons' addresses (persons without one are left out).</summary>
        public static void SendMailTo(this IMailerService mailerService, IEnumerable<ts_DataPersonal> to, string cc, string bcc, string subject, string body, AttachmentInfo? attachment = null)
        {
            mailerService.SendMailTo(string.Join(";", to.Select(p => p.Mail).Where(m => !string.IsNullOrEmpty(m)).Distinct()), cc, bcc, subject, body, attachment);
        }
    }
}
