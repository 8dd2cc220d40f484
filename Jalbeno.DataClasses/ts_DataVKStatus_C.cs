/*
 * Fills the list at construction with the sale states ordered by number, optionally filtered to
 * the active ones.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses
{
    /// <summary>The sale states, all or only the active ones.</summary>
    [AttributeClasses.MasterDataTypeInfo(ResourceType = typeof(Properties.Resources), DisplayNameResourceName = "ts_DataVKStatus_C")]
    public class ts_DataVKStatus_C : List<ts_DataVKStatus>
    {
        /// <summary>All sale states (the cache's collection).</summary>
        public ts_DataVKStatus_C(TsDBA connection) : this(connection, false)
        {
        }

        public ts_DataVKStatus_C(TsDBA connection, bool activeOnly)
        {
            SqlWhere where = new SqlWhere();
            if (activeOnly)
            {
                where.Add("t.Aktiv = {0}", true);
            }
            // The filter text goes between the select and the ORDER BY, and where.Values supplies
            // the parameters for its placeholders.
            AddRange(connection.Load(ts_DataVKStatus.SelectSql + where + " ORDER BY t.VkStatusNr", record => new ts_DataVKStatus(connection, record), where.Values));
        }
    }
}
