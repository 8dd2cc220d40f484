using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>All budget periods, ordered by start.</summary>
    public class ts_DataBudgetPeriod_C : List<ts_DataBudgetPeriod>
    {
        /// <summary>The kind under which the basic cache holds the budget periods.</summary>
        public const ts_BasicData DataType = ts_BasicData.BudgetPeriod;

        public ts_DataBudgetPeriod_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataBudgetPeriod.SelectSql + " ORDER BY t.Start", record => new ts_DataBudgetPeriod(connection, record)));
        }

        /// <summary>The budget period containing the day; null when there is none.</summary>
        public static ts_DataBudgetPeriod GetBudgetPeriodDate(DateTime day)
        {
            return ts_evt.BasicCache.GetData_C<ts_DataBudgetPeriod_C>(DataType).FirstOrDefault(p => p.Period.ContainsDate(day));
        }
    }
}
