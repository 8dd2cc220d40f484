using System;
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Global
{
    /// <summary>
    /// Caches the collections of basic data per session: the first GetData_C for a kind loads the
    /// collection with its (TsDBA) constructor from ts_evt.aktConnection, later calls return it.
    /// </summary>
    public class ts_BasicCache
    {
        private readonly Dictionary<ts_BasicData, object> m_collections = new Dictionary<ts_BasicData, object>();

        public T GetData_C<T>(ts_BasicData data)
        {
            lock (m_collections)
            {
                object collection;
                if (!m_collections.TryGetValue(data, out collection))
                {
                    collection = Activator.CreateInstance(typeof(T), ts_evt.aktConnection);
                    m_collections[data] = collection;
                }
                return (T)collection;
            }
        }

        public void Clear()
        {
            lock (m_collections)
            {
                m_collections.Clear();
            }
        }
    }
}
