using Jalbeno.Core.Mailing;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>Settings of notifications on a validation (status) change: the account they are sent from.</summary>
    public interface IValidationSettings
    {
        SendMailAccount SenderAccount { get; set; }
    }
}
