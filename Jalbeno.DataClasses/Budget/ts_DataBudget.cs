using System.Data;
using System.Linq;
using Jalbeno.DataClasses.CostManagement;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>
    /// One row of the table Budget: an amount planned in a budget period on a cost unit, cost center,
    /// cost type and budget account (each may be NULL), under its accounting code (Compta); a part of it
    /// may be blocked.
    /// </summary>
    public partial class ts_DataBudget : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.BudgetId, t.BudgetPeriodId, t.CostUnitId, t.CostCenterId, t.CostTypeId, t.BudgetValue, t.BlockedValue, " +
                                          "t.Compta, t.Description, t.BudgetItemId, t.BudgetType, t.LastModified, t.UserModified FROM Budget t";

        private readonly int? m_costUnitId;
        private readonly int? m_costCenterId;
        private readonly int? m_costTypeId;
        private readonly int? m_budgetItemId;

        internal ts_DataBudget(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            BudgetId = Field<int>(record, 0);
            BudgetPeriodId = Field<int>(record, 1);
            m_costUnitId = Field<int?>(record, 2);
            m_costCenterId = Field<int?>(record, 3);
            m_costTypeId = Field<int?>(record, 4);
            BudgetValue = Field<double>(record, 5);
            BlockedValue = Field<double>(record, 6);
            Compta = Field<string>(record, 7);
            Description = Field<string>(record, 8);
            m_budgetItemId = Field<int?>(record, 9);
            BudgetType = Field<BudgetType>(record, 10);
        }

        public override int Value
        {
            get { return BudgetId; }
        }

        public int BudgetId { get; private set; }

        public int BudgetPeriodId { get; private set; }

        public ts_DataBudgetPeriod BudgetPeriod
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataBudgetPeriod_C>(ts_BasicData.BudgetPeriod).FirstOrDefault(p => p.BudgetPeriodId == BudgetPeriodId); }
        }

        /// <summary>The cost unit (the cached instance); null when the amount has none.</summary>
        public ts_DataCostUnit CostUnit
        {
            get { return m_costUnitId == null ? null : ts_evt.BasicCache.GetData_C<ts_DataCostUnit_C>(ts_BasicData.CostUnit).FirstOrDefault(c => c.CostUnitId == m_costUnitId); }
        }

        /// <summary>The cost center (the cached instance); null when the amount has none.</summary>
        public ts_DataCostCenter CostCenter
        {
            get { return m_costCenterId == null ? null : ts_evt.BasicCache.GetData_C<ts_DataCostCenter_C>(ts_BasicData.CostCenter).FirstOrDefault(c => c.CostCenterId == m_costCenterId); }
        }

        public ts_DataCostTypes CostType
        {
            get { return m_costTypeId == null ? null : ts_evt.BasicCache.GetData_C<ts_DataCostTypes_C>(ts_BasicData.MoneyTypes).FirstOrDefault(c => c.CostTypeId == m_costTypeId); }
        }

        /// <summary>The budget account; null when the amount has none.</summary>
        public ts_DataBudgetItem BudgetItem
        {
            get { return m_budgetItemId == null ? null : ts_evt.BasicCache.GetData_C<ts_DataBudgetItem_C>(ts_BasicData.BudgetItems).FirstOrDefault(b => b.BudgetItemId == m_budgetItemId); }
        }

        /// <summary>The accounting code of the budget.</summary>
        public string Compta { get; private set; }

        public string Description { get; private set; }

        public BudgetType BudgetType { get; private set; }

        /// <summary>The planned amount.</summary>
        public double BudgetValue { get; private set; }

        public double BlockedValue { get; private set; }

        /// <summary>The amount less its blocked part.</summary>
        public double UnblockedBudgetValue
        {
            get { return BudgetValue - BlockedValue; }
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Description) ? Compta : Compta + " " + Description;
        }
    }
}
