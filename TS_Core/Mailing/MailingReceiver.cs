using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Framework.Mail
{
    /// <summary>A person who receives a mailing, at the person's e-mail address.</summary>
    public class MailingReceiver : IMailingReceiver
    {
        public ts_DataPersonal Receiver { get; set; }

        public MailingDeliveryType DeliveryType { get; set; }

        public bool IncludeInMailing { get; set; }

        public string EMailAddress
        {
            get { return Receiver == null ? null : Receiver.Mail; }
        }

        public override string ToString()
        {
            return Receiver == null ? string.Empty : Receiver.ToString();
        }
    }
}
