using System.Data;
using System.Linq;
using Jalbeno.DataClasses.CostManagement;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>
    /// One row of the table Budget: an amount planned in a budget period on a cost unit, cost center and
    /// cost type; a part of it may be blocked.
    /// </summary>
    public class ts_DataBudget : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.BudgetId, t.BudgetPeriodId, t.CostUnitId, t.CostCenterId, t.CostTypeId, t.BudgetValue, t.BlockedValue, t.LastModified, t.UserModified FROM Budget t";

        private readonly int? m_costUnitId;
        private readonly int? m_costCenterId;
        private readonly int? m_costTypeId;

        internal ts_DataBudget(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            BudgetId = Field<int>(record, 0);
            BudgetPeriodId = Field<int>(record, 1);
            m_costUnitId = Field<int?>(record, 2);
            m_costCenterId = Field<int?>(record, 3);
            m_costTypeId = Field<int?>(record, 4);
            BudgetValue = Field<double>(record, 5);
            BlockedValue = Field<double>(record, 6);
        }

        public override int Value
        {
            get { return BudgetId; }
        }

        internal int BudgetId { get; private set; }

        internal int BudgetPeriodId { get; private set; }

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

        public double BudgetValue { get; private set; }

        public double BlockedValue { get; private set; }

        /// <summary>The amount less its blocked part.</summary>
        public double UnblockedBudgetValue
        {
            get { return BudgetValue - BlockedValue; }
        }
    }
}
