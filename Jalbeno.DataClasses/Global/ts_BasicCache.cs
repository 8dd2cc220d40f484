using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Global
{
    /// <summary>
    /// Caches the collections of basic data per session: the first GetData_C for a kind loads the
    /// collection with its (TsDBA) constructor from ts_evt.aktConnection, later calls return it (a kind
    /// asked for as several collection types is kept once per type).
    /// </summary>
    public partial class ts_BasicCache
    {
        private readonly Dictionary<KeyValuePair<ts_BasicData, Type>, object> m_collections = new Dictionary<KeyValuePair<ts_BasicData, Type>, object>();

        public T GetData_C<T>(ts_BasicData data)
        {
            lock (m_collections)
            {
                object collection;
                var key = new KeyValuePair<ts_BasicData, Type>(data, typeof(T));
                if (!m_collections.TryGetValue(key, out collection))
                {
                    collection = Activator.CreateInstance(typeof(T), ts_evt.aktConnection);
                    m_collections[key] = collection;
                }
                return (T)collection;
            }
        }

        /// <summary>
        /// The cached rows of a kind with the given primary keys, in the order of the keys (unknown keys
        /// are left out); the kind's collection is the class named like the row class with "_C".
        /// </summary>
        public List<T> GetDataForPks<T>(ts_BasicData data, IEnumerable<int> primaryKeys) where T : ts_DataClass
        {
            Type collectionType = typeof(T).Assembly.GetType(typeof(T).FullName + "_C", true);
            IEnumerable<T> collection = (IEnumerable<T>)typeof(ts_BasicCache).GetMethod("GetData_C", new[] { typeof(ts_BasicData) }).MakeGenericMethod(collectionType).Invoke(this, new object[] { data });
            Dictionary<int, T> byKey = collection.ToDictionary(item => item.Value);
            List<T> result = new List<T>();
            foreach (int key in primaryKeys ?? Enumerable.Empty<int>())
            {
                T item;
                if (byKey.TryGetValue(key, out item))
                {
                    result.Add(item);
                }
            }
            return result;
        }

        /// <summary>
        /// The cached rows of a kind whose keys a joined id string ("1, 3") names, in the order of the keys;
        /// an empty string names none.
        /// </summary>
        public List<T> GetDataByPK<T>(ts_BasicData data, string primaryKeys) where T : ts_DataClass
        {
            return GetDataForPks<T>(data, (primaryKeys ?? string.Empty).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(key => int.Parse(key.Trim(), System.Globalization.CultureInfo.InvariantCulture)).ToList());
        }

        /// <summary>The cached row of a kind with the primary key, null when there is none.</summary>
        public T GetDataByPK<T>(ts_BasicData data, int primaryKey) where T : ts_DataClass
        {
            return GetDataForPks<T>(data, new[] { primaryKey }).FirstOrDefault();
        }

        /// <summary>As above; null for no key.</summary>
        public T GetDataByPK<T>(ts_BasicData data, int? primaryKey) where T : ts_DataClass
        {
            return primaryKey == null ? null : GetDataByPK<T>(data, primaryKey.Value);
        }

        public void Clear()
        {
            lock (m_collections)
            {
                m_collections.Clear();
                m_byType.Clear();
            }
        }
    }
}
