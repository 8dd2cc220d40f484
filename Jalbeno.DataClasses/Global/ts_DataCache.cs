using System.Collections.Generic;

namespace Jalbeno.DataClasses.Global
{
    /// <summary>Caches loaded data objects of a session by type and primary key.</summary>
    public class ts_DataCache
    {
        private readonly Dictionary<KeyValuePair<System.Type, object>, object> m_items = new Dictionary<KeyValuePair<System.Type, object>, object>();

        public void Clear()
        {
            lock (m_items)
            {
                m_items.Clear();
            }
        }
    }
}
