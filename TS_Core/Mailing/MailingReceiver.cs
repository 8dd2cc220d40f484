/*
 * Holds one receiver of a mailing: the person, an address, the delivery type and whether the
 * receiver is included.
 */
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Mailing
{
    /// <summary>A person's e-mail address (the person's own unless another is given) as a receiver of a mail.</summary>
    public class MailingReceiver : IMailingReceiver
    {
        private string m_emailAddress;

        public MailingReceiver()
        {
        }

        public MailingReceiver(ts_DataPersonal person, string emailAddress, MailingDeliveryType deliveryType)
        {
            Receiver = person;
            // Passing null here stores an empty string, which the getter returns as is. A receiver
            // built this way never falls back to the person's address.
            m_emailAddress = emailAddress ?? string.Empty;
            DeliveryType = deliveryType;
            IncludeInMailing = true;
        }

        public ts_DataPersonal Receiver { get; set; }

        public string EMailAddress
        {
            // Only a null m_emailAddress falls back to the person's Mail. Setting null restores
            // that fallback; an empty string does not.
            get { return m_emailAddress ?? (Receiver == null ? string.Empty : Receiver.Mail); }
            set { m_emailAddress = value; }
        }

        public MailingDeliveryType DeliveryType { get; set; }

        public bool IncludeInMailing { get; set; }

        public override string ToString()
        {
            return (Receiver == null ? string.Empty : Receiver.Fullname) + " <" + EMailAddress + ">";
        }
    }
}
