using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Mailing
{
    /// <summary>A receiver of a mailing: the person, their e-mail address, whether the mailing includes them and how they get the mail.</summary>
    public interface IMailingReceiver
    {
        ts_DataPersonal Receiver { get; }

        bool IncludeInMailing { get; }

        string EMailAddress { get; }

        MailingDeliveryType DeliveryType { get; set; }
    }
}
