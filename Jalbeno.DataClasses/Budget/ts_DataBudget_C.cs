using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>The budget amounts a budget filter selects.</summary>
    public class ts_DataBudget_C : List<ts_DataBudget>
    {
        public ts_DataBudget_C(TsDBA connection, BudgetFilter filter)
        {
            SqlWhere where = new SqlWhere();
            where.Add("t.BudgetPeriodId = {0}", filter.BudgetPeriod.BudgetPeriodId);
            if (filter.Productions != null)
                where.AddRaw("t.CostUnitId IN (SELECT c.CostUnitId FROM CostUnit c WHERE c.ProductionId IN " + where.In(filter.Productions.Select(p => p.SNr)) + ")");
            if (filter.CostCenters != null)
                where.AddIn("t.CostCenterId", filter.CostCenters.Select(c => c.CostCenterId));
            if (filter.CostTypes != null)
                where.AddIn("t.CostTypeId", filter.CostTypes.Select(c => c.CostTypeId));
            AddRange(connection.Load(ts_DataBudget.SelectSql + where + " ORDER BY t.BudgetId", record => new ts_DataBudget(connection, record), where.Values));
        }
    }
}
