using System.Collections.Generic;
using Jalbeno.Core.Mailing;

namespace Jalbeno.Framework.Mail
{
    /// <summary>A mailing: the texts and the mailer of the mail, and who receives it.</summary>
    public class MailInformation
    {
        public MailInformation()
        {
            MailParameter = new MailParameter();
            MailReceivers = new List<IMailingReceiver>();
        }

        public MailParameter MailParameter { get; set; }

        /// <summary>The SMTP account the mails are sent from; null for the global one.</summary>
        public Jalbeno.Core.Mailing.SendMailAccount Account { get; set; }

        public IList<IMailingReceiver> MailReceivers { get; set; }
    }
}
