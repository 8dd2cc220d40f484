namespace Jalbeno.Core.Mailing
{
    /// <summary>How a receiver gets a mail: as addressee (An), as copy (CC) or blind copy (BCC); All leaves it to the sender.</summary>
    public enum MailingDeliveryType
    {
        An = 0,
        CC = 1,
        BCC = 2,
        All = 3
    }
}
