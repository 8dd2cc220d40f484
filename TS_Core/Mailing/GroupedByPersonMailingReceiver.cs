using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Mailing
{
    /// <summary>A receiver of a mail shown with (grouped under) another person, e.g. a person's agency under the person.</summary>
    public class GroupedByPersonMailingReceiver : MailingReceiver
    {
        public GroupedByPersonMailingReceiver(ts_DataPersonal person, string emailAddress, MailingDeliveryType deliveryType, ts_DataPersonal groupedByPerson)
            : base(person, emailAddress, deliveryType)
        {
            GroupedByPerson = groupedByPerson;
        }

        public ts_DataPersonal GroupedByPerson { get; private set; }
    }
}
