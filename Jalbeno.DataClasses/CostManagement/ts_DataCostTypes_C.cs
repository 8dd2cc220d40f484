/*
 * Loads the cost types sorted by name into a list, building one object per row.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.CostManagement
{
    /// <summary>All cost types, ordered by name.</summary>
    public class ts_DataCostTypes_C : List<ts_DataCostTypes>
    {
        public ts_DataCostTypes_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataCostTypes.SelectSql + " ORDER BY t.Name", record => new Dispo.ts_DataCostType(connection, record)));
        }
    }
}
