using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Global
{
    /// <summary>Caches loaded data objects of a session by type and primary key.</summary>
    public partial class ts_DataCache
    {
        private readonly Dictionary<KeyValuePair<System.Type, object>, object> m_items = new Dictionary<KeyValuePair<System.Type, object>, object>();

        /// <summary>
        /// The row with the primary key: from the cache, else loaded through the collection's constructor
        /// (TsDBA, int) from ts_evt.aktConnection and cached; null when there is no such row.
        /// </summary>
        public T GetDataByPK<TCollection, T>(int primaryKey) where TCollection : IEnumerable<T> where T : ts_DataClass
        {
            KeyValuePair<Type, object> key = new KeyValuePair<Type, object>(typeof(T), primaryKey);
            lock (m_items)
            {
                object item;
                if (m_items.TryGetValue(key, out item))
                {
                    return (T)item;
                }
            }
            T loaded = ((TCollection)Activator.CreateInstance(typeof(TCollection), ts_evt.aktConnection, primaryKey)).FirstOrDefault();
            if (loaded != null)
            {
                AddRange(new[] { loaded });
            }
            return loaded;
        }

        internal bool Contains<T>(int primaryKey)
        {
            lock (m_items)
            {
                return m_items.ContainsKey(new KeyValuePair<Type, object>(typeof(T), primaryKey));
            }
        }

        internal void AddRange<T>(IEnumerable<T> items) where T : ts_DataClass
        {
            lock (m_items)
            {
                foreach (T item in items)
                {
                    m_items[new KeyValuePair<Type, object>(typeof(T), item.Value)] = item;
                }
            }
        }

        /// <summary>Puts the rows into the cache (replacing rows of the same type and key).</summary>
        public void AddRangeDataClass<T>(IEnumerable<T> items) where T : ts_DataClass
        {
            AddRange(items);
        }

        /// <summary>Forgets the cached rows of the type, so that they load again.</summary>
        public void Remove(Type type)
        {
            lock (m_items)
            {
                foreach (KeyValuePair<Type, object> key in m_items.Keys.Where(k => k.Key == type).ToList())
                    m_items.Remove(key);
            }
        }

        public void Clear()
        {
            lock (m_items)
            {
                m_items.Clear();
            }
        }
    }
}
