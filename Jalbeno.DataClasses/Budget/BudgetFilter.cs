using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.CostManagement;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>
    /// Selects the budget amounts of a budget period for ts_DataBudget_C: of the productions (through the
    /// cost units booked on them), cost centers and cost types when set.
    /// </summary>
    public class BudgetFilter
    {
        public BudgetFilter(ts_DataBudgetPeriod budgetPeriod)
        {
            BudgetPeriod = budgetPeriod;
        }

        public ts_DataBudgetPeriod BudgetPeriod { get; private set; }

        public ts_DataStueck Production
        {
            set { Productions = value == null ? null : new[] { value }; }
        }

        public IEnumerable<ts_DataStueck> Productions { get; set; }

        public ts_DataCostCenter CostCenter
        {
            set { CostCenters = value == null ? null : new[] { value }; }
        }

        public IEnumerable<ts_DataCostCenter> CostCenters { get; set; }

        public IEnumerable<ts_DataCostTypes> CostTypes { get; set; }

        /// <summary>Selects the cost types of the category.</summary>
        public void SetCostTypesByCostTypeCategory(ts_DataCostTypes.CostTypeCategories category)
        {
            CostTypes = ts_evt.BasicCache.GetData_C<ts_DataCostTypes_C>(ts_BasicData.MoneyTypes).Where(c => c.CostTypeCategory == category).ToList();
        }
    }
}
