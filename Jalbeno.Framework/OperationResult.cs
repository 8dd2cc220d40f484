namespace Jalbeno.Framework
{
    /// <summary>The outcome of a job: whether it succeeded, a message for the user and whether the user cancelled it.</summary>
    public class OperationResult
    {
        public OperationResult(bool success, string message = "", bool canceledByUser = false)
        {
            Success = success;
            Message = message;
            CanceledByUser = canceledByUser;
        }

        public bool Success { get; private set; }

        public string Message { get; private set; }

        public bool CanceledByUser { get; private set; }
    }
}
