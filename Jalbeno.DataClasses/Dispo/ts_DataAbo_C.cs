/*
 * Loads every subscription from Abo into the list, sorted by short name, with one query that takes
 * no parameters.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>All subscriptions.</summary>
    [AttributeClasses.MasterDataTypeInfo(ResourceType = typeof(Properties.Resources), DisplayNameResourceName = "ts_DataAbo_C")]
    public class ts_DataAbo_C : List<ts_DataAbo>
    {
        public ts_DataAbo_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataAbo.SelectSql + " ORDER BY t.Name", record => new ts_DataAbo(connection, record)));
        }
    }
}
