using System.Collections.Generic;

namespace Jalbeno.Framework.C5
{
    /// <summary>A list kept in the order of a comparer (the framework's copy of the C5 collection of that name); Add inserts at the sorted place.</summary>
    public class SortedArray<T> : List<T>
    {
        private readonly IComparer<T> m_comparer;

        public SortedArray() : this(Comparer<T>.Default)
        {
        }

        public SortedArray(int capacity) : base(capacity)
        {
            m_comparer = Comparer<T>.Default;
        }

        public SortedArray(IComparer<T> comparer)
        {
            m_comparer = comparer;
        }

        /// <summary>Inserts the item after the items that sort before or equal to it.</summary>
        public new void Add(T item)
        {
            int index = Count;
            while (index > 0 && m_comparer.Compare(this[index - 1], item) > 0)
                index--;
            Insert(index, item);
        }
    }
}
