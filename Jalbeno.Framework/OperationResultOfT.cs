namespace Jalbeno.Framework
{
    /// <summary>The outcome of a job that hands back a value: with the value it succeeded, with a message it failed.</summary>
    public class OperationResult<T> : OperationResult
    {
        public OperationResult(T returnValue)
            : base(true)
        {
            ReturnValue = returnValue;
        }

        public OperationResult(string message, bool canceledByUser = false)
            : base(false, message, canceledByUser)
        {
        }

        /// <summary>A result without value: cancelled by the user when canceledByUser, else failed.</summary>
        public OperationResult(bool canceledByUser)
            : base(false, null, canceledByUser)
        {
        }

        public OperationResult(bool success, string message)
            : base(success, message)
        {
        }

        public OperationResult(bool success, string message, T returnValue)
            : base(success, message)
        {
            ReturnValue = returnValue;
        }

        /// <summary>The value; its default when the operation failed.</summary>
        public T ReturnValue { get; private set; }
    }
}
