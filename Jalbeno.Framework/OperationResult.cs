namespace Jalbeno.Framework
{
    /// <summary>The outcome of an operation: success, and a message for the user (empty when there is none).</summary>
    public class OperationResult
    {
        public OperationResult(bool success)
            : this(success, string.Empty)
        {
        }

        public OperationResult(bool success, string message)
        {
            Success = success;
            Message = message ?? string.Empty;
        }

        public bool Success { get; private set; }

        public string Message { get; private set; }

        /// <summary>A successful result without message.</summary>
        public static OperationResult Succeeded()
        {
            return new OperationResult(true);
        }

        /// <summary>A failed result with the message.</summary>
        public static OperationResult Failed(string message)
        {
            return new OperationResult(false, message);
        }
    }
}
