using System.Collections.Generic;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>The budget amounts a budget filter selects, ordered by their accounting code.</summary>
    public partial class ts_DataBudget_C : List<ts_DataBudget>
    {
        public ts_DataBudget_C(TsDBA connection, BudgetFilter filter)
        {
            SqlWhere where = filter.ToWhere();
            AddRange(connection.Load(ts_DataBudget.SelectSql + where + " ORDER BY t.Compta, t.BudgetId", record => new ts_DataBudget(connection, record), where.Values));
        }

        /// <summary>The budget with the key (none when there is no such row).</summary>
        public ts_DataBudget_C(TsDBA connection, int budgetId)
        {
            AddRange(connection.Load(ts_DataBudget.SelectSql + " WHERE t.BudgetId = @p0", record => new ts_DataBudget(connection, record), budgetId));
        }
    }
}
