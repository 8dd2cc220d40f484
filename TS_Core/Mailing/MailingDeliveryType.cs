namespace Jalbeno.Framework.Mail
{
    /// <summary>How a receiver gets a mail: as addressee, in copy or blind copy.</summary>
    public enum MailingDeliveryType
    {
        An,
        CC,
        BCC,
        BccAndCc,
        All
    }
}
