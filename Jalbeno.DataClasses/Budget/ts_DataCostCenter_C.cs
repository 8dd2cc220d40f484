/*
 * Loads all cost centers in one query at construction, sorted by number, each built from its
 * record with the shared connection.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>All cost centers, ordered by number.</summary>
    public partial class ts_DataCostCenter_C : List<ts_DataCostCenter>
    {
        public ts_DataCostCenter_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataCostCenter.SelectSql + " ORDER BY t.Number", record => new ts_DataCostCenter(connection, record)));
        }
    }
}
