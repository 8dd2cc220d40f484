using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Framework.Mail
{
    /// <summary>A receiver of a mailing: the person, whether the mailing includes them, and their address.</summary>
    public interface IMailingReceiver
    {
        ts_DataPersonal Receiver { get; }

        bool IncludeInMailing { get; }

        string EMailAddress { get; }
    }
}
