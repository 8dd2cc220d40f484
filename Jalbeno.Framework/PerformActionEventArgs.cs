using System;

namespace Jalbeno.Framework
{
    /// <summary>The data of a check object whose action (apply or reject) is performed.</summary>
    public class PerformActionEventArgs<T> : EventArgs
    {
        public PerformActionEventArgs(T data)
        {
            Data = data;
        }

        public T Data { get; private set; }
    }
}
