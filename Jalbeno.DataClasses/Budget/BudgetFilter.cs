using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.CostManagement;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>
    /// Selects the budgets of a period for ts_DataBudget_C: those of the cost centre, cost type(s), cost
    /// unit and budget account set here (each unset one does not narrow); with OrNotReqiredFieldsNull a
    /// budget that leaves one of them NULL also matches.
    /// </summary>
    public class BudgetFilter
    {
        public BudgetFilter(ts_DataBudgetPeriod budgetPeriod)
        {
            BudgetPeriod = budgetPeriod;
        }

        public ts_DataBudgetPeriod BudgetPeriod { get; private set; }

        public ts_DataCostCenter CostCenter { get; set; }

        public ts_DataCostTypes CostType { get; set; }

        /// <summary>The cost types of which one must match; null leaves the cost types to CostType.</summary>
        public IList<ts_DataCostTypes> CostTypes { get; set; }

        public ts_DataCostUnit CostUnit { get; set; }

        public ts_DataBudgetItem BudgetItem { get; set; }

        public bool OrNotReqiredFieldsNull { get; set; }

        /// <summary>Narrows the cost types to those of the category.</summary>
        public void SetCostTypesByCostTypeCategory(ts_DataCostTypes.CostTypeCategories category)
        {
            CostTypes = ts_evt.BasicCache.GetData_C<ts_DataCostTypes_C>(ts_BasicData.CostType).Where(c => c.CostTypeCategory == category).ToList();
        }

        internal SqlWhere ToWhere()
        {
            SqlWhere where = new SqlWhere().Add("t.BudgetPeriodId = {0}", BudgetPeriod.BudgetPeriodId);
            AddKey(where, "t.CostCenterId", CostCenter == null ? (int?)null : CostCenter.CostCenterId);
            AddKey(where, "t.CostTypeId", CostType == null ? (int?)null : CostType.CostTypeId);
            AddKey(where, "t.CostUnitId", CostUnit == null ? (int?)null : CostUnit.CostUnitId);
            AddKey(where, "t.BudgetItemId", BudgetItem == null ? (int?)null : BudgetItem.BudgetItemId);
            if (CostTypes != null)
            {
                string condition = "t.CostTypeId IN " + where.In(CostTypes.Select(c => c.CostTypeId));
                where.AddRaw(OrNotReqiredFieldsNull ? condition + " OR t.CostTypeId IS NULL" : condition);
            }
            return where;
        }

        private void AddKey(SqlWhere where, string column, int? key)
        {
            if (key != null)
            {
                where.Add(OrNotReqiredFieldsNull ? column + " = {0} OR " + column + " IS NULL" : column + " = {0}", key.Value);
            }
        }
    }
}
