using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Mailing
{
    /// <summary>The receivers of mails a person gives.</summary>
    public static class MailingReceiverExtensions
    {
        /// <summary>The person's first e-mail address as addressee.</summary>
        public static IMailingReceiver GetMailingReceiver(this ts_DataPersonal person)
        {
            return new MailingReceiver(person, person.Mail, MailingDeliveryType.An);
        }

        /// <summary>The person's first e-mail address, shown under the other person.</summary>
        public static GroupedByPersonMailingReceiver GetGroupedMailingReceiver(this ts_DataPersonal person, ts_DataPersonal groupedBy, MailingDeliveryType deliveryType)
        {
            return new GroupedByPersonMailingReceiver(person, person.Mail, deliveryType, groupedBy);
        }

        /// <summary>Every e-mail address of the person, shown under the person.</summary>
        public static IEnumerable<IMailingReceiver> GetMailingReceiversForAllAddresses(this ts_DataPersonal person, MailingDeliveryType deliveryType)
        {
            return person.ComEntries
                         .Where(c => !c.IsDeleted && c.PersKTyp != null && c.PersKTyp.KTyp == ts_DataKomTyp.KomTyp.EMail && !string.IsNullOrEmpty(c.Eintrag))
                         .Select(c => (IMailingReceiver)new GroupedByPersonMailingReceiver(person, c.Eintrag, deliveryType, person)).ToList();
        }
    }
}
