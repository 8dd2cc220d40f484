using System.Collections.Generic;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>All budget items, by number.</summary>
    public class ts_DataBudgetItem_C : List<ts_DataBudgetItem>
    {
        public ts_DataBudgetItem_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataBudgetItem.SelectSql + " ORDER BY t.Number", record => new ts_DataBudgetItem(connection, record)));
        }
    }
}
