using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Mailing
{
    /// <summary>A receiver of a mail: a person's e-mail address and how the person gets the mail.</summary>
    public interface IMailingReceiver
    {
        ts_DataPersonal Person { get; }

        string EmailAddress { get; }

        MailingDeliveryType DeliveryType { get; set; }
    }
}
