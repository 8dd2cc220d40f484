using System.Collections.Generic;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>All budget periods, ordered by their start.</summary>
    public class ts_DataBudgetPeriod_C : List<ts_DataBudgetPeriod>
    {
        public ts_DataBudgetPeriod_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataBudgetPeriod.SelectSql + " ORDER BY t.StartDate", record => new ts_DataBudgetPeriod(connection, record)));
        }
    }
}
