using System.Collections.Generic;

namespace Jalbeno.Framework.C5
{
    /// <summary>A list that holds each item once (the framework's copy of the C5 collection of that name), in the order added.</summary>
    public class HashedArrayList<T> : List<T>
    {
        private readonly System.Collections.Generic.HashSet<T> m_items = new System.Collections.Generic.HashSet<T>();

        public HashedArrayList()
        {
        }

        public HashedArrayList(int capacity) : base(capacity)
        {
        }

        /// <summary>Adds the item unless it is in the list already; false when it was.</summary>
        public new bool Add(T item)
        {
            if (!m_items.Add(item))
                return false;
            base.Add(item);
            return true;
        }

        public void AddAll(IEnumerable<T> items)
        {
            foreach (T item in items)
                Add(item);
        }

        public new bool Contains(T item)
        {
            return m_items.Contains(item);
        }

        public new bool Remove(T item)
        {
            return m_items.Remove(item) && base.Remove(item);
        }

        public new void Clear()
        {
            m_items.Clear();
            base.Clear();
        }
    }
}
