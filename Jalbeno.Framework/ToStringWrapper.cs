using System;

namespace Jalbeno.Framework
{
    /// <summary>A value shown in a list by a text of the caller's (ToStringDelegate), else by its own.</summary>
    public class ToStringWrapper<T>
    {
        public ToStringWrapper(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }

        public Func<T, string> ToStringDelegate { get; set; }

        public override string ToString()
        {
            return ToStringDelegate != null ? ToStringDelegate(Value) : Convert.ToString(Value);
        }
    }
}
