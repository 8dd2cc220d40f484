namespace Jalbeno.Framework
{
    /// <summary>The outcome of an operation that gives a value on success.</summary>
    public class OperationResult<T> : OperationResult
    {
        /// <summary>A success with the value.</summary>
        public OperationResult(T returnValue) : base(true)
        {
            ReturnValue = returnValue;
        }

        public OperationResult(bool success, string message, T returnValue) : base(success, message)
        {
            ReturnValue = returnValue;
        }

        public T ReturnValue { get; private set; }
    }
}
