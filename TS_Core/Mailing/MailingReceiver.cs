using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Mailing
{
    /// <summary>A person's e-mail address as a receiver of a mail.</summary>
    public class MailingReceiver : IMailingReceiver
    {
        public MailingReceiver(ts_DataPersonal person, string emailAddress, MailingDeliveryType deliveryType)
        {
            Person = person;
            EmailAddress = emailAddress ?? string.Empty;
            DeliveryType = deliveryType;
        }

        public ts_DataPersonal Person { get; private set; }

        public string EmailAddress { get; private set; }

        public MailingDeliveryType DeliveryType { get; set; }

        public override string ToString()
        {
            return (Person == null ? string.Empty : Person.Fullname) + " <" + EmailAddress + ">";
        }
    }
}
