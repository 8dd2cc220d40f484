namespace Jalbeno.Framework
{
    /// <summary>Whether an operation (a check or a save) succeeded, with the message of a failure.</summary>
    public class OperationResult
    {
        protected OperationResult(bool success, string message)
        {
            Success = success;
            Message = message;
        }

        public bool Success { get; private set; }

        public string Message { get; private set; }

        public static OperationResult Succeeded()
        {
            return new OperationResult(true, null);
        }

        public static OperationResult Failed(string message)
        {
            return new OperationResult(false, message);
        }
    }
}
