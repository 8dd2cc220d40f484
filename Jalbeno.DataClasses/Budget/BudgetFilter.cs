using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.CostManagement;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>
    /// Selects the budget amounts of a budget period for ts_DataBudget_C: of the productions (through the
    /// cost units booked on them), cost centers, cost type(s), cost unit and budget account set here (each
    /// unset one does not narrow); with OrNotReqiredFieldsNull a budget that leaves one of them NULL also
    /// matches.
    /// </summary>
    public class BudgetFilter
    {
        public BudgetFilter(ts_DataBudgetPeriod budgetPeriod)
        {
            BudgetPeriod = budgetPeriod;
        }

        /// <summary>The budget amounts of the periods (part 005's budget views).</summary>
        public BudgetFilter(IEnumerable<ts_DataBudgetPeriod> budgetPeriods)
        {
            BudgetPeriods = budgetPeriods.ToList();
        }

        public ts_DataBudgetPeriod BudgetPeriod { get; private set; }

        /// <summary>The periods of which one must match, when not a single BudgetPeriod.</summary>
        public IList<ts_DataBudgetPeriod> BudgetPeriods { get; private set; }

        /// <summary>Only the amounts not marked inactive.</summary>
        public bool OnlyActive { get; set; }

        /// <summary>Only the amounts of the kind (Nicht_verknüpft: of any kind).</summary>
        public BudgetType BudgetTypeFilter { get; set; } = BudgetType.Nicht_verknüpft;

        public ts_DataStueck Production
        {
            set { Productions = value == null ? null : new[] { value }; }
        }

        public IEnumerable<ts_DataStueck> Productions { get; set; }

        /// <summary>The one cost center of CostCenters (null when none or several are set).</summary>
        public ts_DataCostCenter CostCenter
        {
            get { return CostCenters != null && CostCenters.Count() == 1 ? CostCenters.First() : null; }
            set { CostCenters = value == null ? null : new[] { value }; }
        }

        public IEnumerable<ts_DataCostCenter> CostCenters { get; set; }

        public ts_DataCostTypes CostType { get; set; }

        /// <summary>The cost types of which one must match; null leaves the cost types to CostType.</summary>
        public IEnumerable<ts_DataCostTypes> CostTypes { get; set; }

        public ts_DataCostUnit CostUnit { get; set; }

        public ts_DataBudgetItem BudgetItem { get; set; }

        public bool OrNotReqiredFieldsNull { get; set; }

        /// <summary>Selects the cost types of the category.</summary>
        public void SetCostTypesByCostTypeCategory(ts_DataCostTypes.CostTypeCategories category)
        {
            CostTypes = ts_evt.BasicCache.GetData_C<ts_DataCostTypes_C>(ts_BasicData.MoneyTypes).Where(c => c.CostTypeCategory == category).ToList();
        }

        internal SqlWhere ToWhere()
        {
            SqlWhere where = new SqlWhere();
            if (BudgetPeriod != null)
                where.Add("t.BudgetPeriodId = {0}", BudgetPeriod.BudgetPeriodId);
            else
                where.AddRaw("t.BudgetPeriodId IN " + where.In(BudgetPeriods.Select(p => p.BudgetPeriodId)));
            if (OnlyActive)
                where.Add("t.IsInactive = {0}", false);
            if (BudgetTypeFilter != BudgetType.Nicht_verknüpft)
                where.Add("t.BudgetType = {0}", (int)BudgetTypeFilter);
            if (Productions != null)
                where.AddRaw("t.CostUnitId IN (SELECT c.CostUnitId FROM CostUnit c WHERE c.ProductionId IN " + where.In(Productions.Select(p => p.SNr)) + ")");
            if (CostCenters != null)
                AddIn(where, "t.CostCenterId", CostCenters.Select(c => c.CostCenterId));
            AddKey(where, "t.CostTypeId", CostType == null ? (int?)null : CostType.CostTypeId);
            AddKey(where, "t.CostUnitId", CostUnit == null ? (int?)null : CostUnit.CostUnitId);
            AddKey(where, "t.BudgetItemId", BudgetItem == null ? (int?)null : BudgetItem.BudgetItemId);
            if (CostTypes != null)
                AddIn(where, "t.CostTypeId", CostTypes.Select(c => c.CostTypeId));
            return where;
        }

        private void AddKey(SqlWhere where, string column, int? key)
        {
            if (key != null)
            {
                where.Add(OrNotReqiredFieldsNull ? column + " = {0} OR " + column + " IS NULL" : column + " = {0}", key.Value);
            }
        }

        private void AddIn(SqlWhere where, string column, IEnumerable<int> keys)
        {
            string condition = column + " IN " + where.In(keys);
            where.AddRaw(OrNotReqiredFieldsNull ? condition + " OR " + column + " IS NULL" : condition);
        }
    }
}
