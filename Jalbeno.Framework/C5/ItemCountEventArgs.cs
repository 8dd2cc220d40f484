using System;

namespace Jalbeno.Framework.C5
{
    /// <summary>An item added to or removed from a collection.</summary>
    public class ItemCountEventArgs<T> : EventArgs
    {
        public ItemCountEventArgs(T item, int count)
        {
            Item = item;
            Count = count;
        }

        public T Item { get; private set; }

        public int Count { get; private set; }
    }
}
