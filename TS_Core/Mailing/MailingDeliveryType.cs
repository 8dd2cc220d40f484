namespace Jalbeno.Core.Mailing
{
    /// <summary>How a receiver gets a mail: as addressee (An), as copy (CC), blind copy (BCC) or both copies (BccAndCc); All leaves it to the sender.</summary>
    public enum MailingDeliveryType
    {
        An = 0,
        CC = 1,
        BCC = 2,
        All = 3,
        BccAndCc = 4
    }
}
