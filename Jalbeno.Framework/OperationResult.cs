namespace Jalbeno.Framework
{
    /// <summary>The outcome of an operation a user can cancel: succeeded, failed with a message, or cancelled.</summary>
    public class OperationResult
    {
        public OperationResult(bool success, string message = null, bool canceledByUser = false)
        {
            Success = success;
            Message = message ?? string.Empty;
            CanceledByUser = canceledByUser;
        }

        public bool Success { get; private set; }

        /// <summary>Why the operation failed; empty when it succeeded or was cancelled.</summary>
        public string Message { get; private set; }

        public bool CanceledByUser { get; private set; }

        public static OperationResult Succeeded()
        {
            return new OperationResult(true, null);
        }

        public static OperationResult Failed(string message)
        {
            return new OperationResult(false, message);
        }

        public static OperationResult Canceled()
        {
            return new OperationResult(false, null, true);
        }
    }
}
