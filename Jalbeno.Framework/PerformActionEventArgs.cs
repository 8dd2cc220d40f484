using System;

namespace Jalbeno.Framework
{
    public class PerformActionEventArgs<T> : EventArgs
    {
        public PerformActionEventArgs(T data)
        {
            Data = data;
        }

        public T Data { get; private set; }
    }
}
