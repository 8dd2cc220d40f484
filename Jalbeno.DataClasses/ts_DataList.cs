using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses
{
    /// <summary>Rows as an array and by their keys.</summary>
    public class ts_DataList<T> : IEnumerable<T> where T : ts_DataClass
    {
        private Dictionary<int, T> m_dictionary;

        /// <summary>A list of the one item.</summary>
        public ts_DataList(T item)
            : this(new[] { item })
        {
        }

        public ts_DataList(T[] items)
        {
            Array = items;
        }

        public T[] Array { get; private set; }

        /// <summary>The rows by their keys (Value).</summary>
        public Dictionary<int, T> Dictonary
        {
            get { return m_dictionary ?? (m_dictionary = Array.GroupBy(i => i.Value).ToDictionary(g => g.Key, g => g.First())); }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return ((IEnumerable<T>)Array).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
