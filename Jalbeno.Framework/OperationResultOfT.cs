namespace Jalbeno.Framework
{
    /// <summary>The outcome of an operation that returns a value on success.</summary>
    public class OperationResult<T> : OperationResult
    {
        public OperationResult(T returnValue)
            : base(true)
        {
            ReturnValue = returnValue;
        }

        public OperationResult(bool success, string message)
            : base(success, message)
        {
        }

        /// <summary>The value; its default when the operation failed.</summary>
        public T ReturnValue { get; private set; }
    }
}
