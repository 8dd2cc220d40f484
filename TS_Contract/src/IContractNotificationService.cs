/*
 * Sends a notification for a single contract and returns the outcome.
 */
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;

namespace Jalbeno.Contract
{
    public interface IContractNotificationService
    {
        OperationResult SendNotification(ts_DataPersContract contract);
    }
}
