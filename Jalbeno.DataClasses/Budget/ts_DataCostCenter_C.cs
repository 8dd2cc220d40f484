using System.Collections.Generic;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>All cost centres, ordered by number.</summary>
    public class ts_DataCostCenter_C : List<ts_DataCostCenter>
    {
        public ts_DataCostCenter_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataCostCenter.SelectSql + " ORDER BY t.Number", record => new ts_DataCostCenter(connection, record)));
        }
    }
}
