namespace Jalbeno.Framework
{
    /// <summary>The outcome of an operation: success, the message to show (empty when none) and whether the user cancelled it.</summary>
    public class OperationResult
    {
        public OperationResult(bool success, string message = "", bool canceled = false)
        {
            Success = success;
            Message = message ?? string.Empty;
            Canceled = canceled;
        }

        public bool Success { get; private set; }

        public string Message { get; private set; }

        public bool Canceled { get; private set; }

        public static OperationResult Succeeded()
        {
            return new OperationResult(true);
        }

        public static OperationResult Failed(string message)
        {
            return new OperationResult(false, message);
        }
    }
}
