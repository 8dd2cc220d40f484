/*
 * Loads seat groups into the list with one query ordered by SeatingGroupId. With activeOnly, a
 * condition on IsInactive is added; otherwise the where clause has no conditions and every row
 * comes back.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo.Ticketing
{
    /// <summary>All rows, or only the active ones.</summary>
    [AttributeClasses.MasterDataTypeInfo(ResourceType = typeof(Properties.Resources), DisplayNameResourceName = "ts_DataSeatGroup_C")]
    public class ts_DataSeatGroup_C : List<ts_DataSeatGroup>
    {
        public ts_DataSeatGroup_C(TsDBA connection, bool activeOnly)
        {
            SqlWhere where = new SqlWhere();
            if (activeOnly)
            {
                where.Add("t.IsInactive = {0}", false);
            }
            // The values collected by the where clause are passed as the query's parameters.
            AddRange(connection.Load(ts_DataSeatGroup.SelectSql + where + " ORDER BY t.SeatingGroupId", record => new ts_DataSeatGroup(connection, record), where.Values));
        }
    }
}
