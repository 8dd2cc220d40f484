/*
 * Loads every role category at construction, ordered by RollenLtgID in the query. No filter is
 * added, so every row is included.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>All role categories.</summary>
    [AttributeClasses.MasterDataTypeInfo(ResourceType = typeof(Properties.Resources), DisplayNameResourceName = "ts_DataRolleLeitung_C")]
    public class ts_DataRolleLeitung_C : List<ts_DataRolleLeitung>
    {
        public ts_DataRolleLeitung_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataRolleLeitung.SelectSql + " ORDER BY t.RollenLtgID", record => new ts_DataRolleLeitung(connection, record)));
        }
    }
}
