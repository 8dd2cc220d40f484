using System.Collections.Generic;
using Jalbeno.DataClasses.CostManagement;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The cost types under the name the productions' costs give them, by name.</summary>
    public class ts_DataCostType_C : List<ts_DataCostType>
    {
        public ts_DataCostType_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataCostTypes.SelectSql + " ORDER BY t.Name", record => new ts_DataCostType(connection, record)));
        }
    }
}
