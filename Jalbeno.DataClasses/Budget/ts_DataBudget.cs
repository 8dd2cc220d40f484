using System.Data;
using System.Linq;
using Jalbeno.DataClasses.CostManagement;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>
    /// One row of the table Budget: the amount planned in a budget period for a cost centre, cost type,
    /// cost unit and budget account (each may be NULL), under its accounting code (Compta).
    /// </summary>
    public class ts_DataBudget : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.BudgetId, t.BudgetPeriodId, t.Compta, t.Description, t.CostCenterId, t.CostTypeId, t.CostUnitId, t.BudgetItemId, t.BudgetType, t.Amount, " +
                                          "t.LastModified, t.UserModified FROM Budget t";

        internal ts_DataBudget(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            BudgetId = Field<int>(record, 0);
            BudgetPeriodId = Field<int>(record, 1);
            Compta = Field<string>(record, 2);
            Description = Field<string>(record, 3);
            CostCenterId = Field<int?>(record, 4);
            CostTypeId = Field<int?>(record, 5);
            CostUnitId = Field<int?>(record, 6);
            BudgetItemId = Field<int?>(record, 7);
            BudgetType = Field<BudgetType>(record, 8);
            Amount = Field<decimal>(record, 9);
        }

        public override int Value
        {
            get { return BudgetId; }
        }

        public int BudgetId { get; private set; }

        public int BudgetPeriodId { get; private set; }

        /// <summary>The accounting code of the budget.</summary>
        public string Compta { get; private set; }

        public string Description { get; private set; }

        public int? CostCenterId { get; private set; }

        public int? CostTypeId { get; private set; }

        public int? CostUnitId { get; private set; }

        public int? BudgetItemId { get; private set; }

        public BudgetType BudgetType { get; private set; }

        /// <summary>The planned amount.</summary>
        public decimal Amount { get; private set; }

        public ts_DataBudgetPeriod BudgetPeriod
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataBudgetPeriod_C>(ts_BasicData.BudgetPeriod).FirstOrDefault(p => p.BudgetPeriodId == BudgetPeriodId); }
        }

        public ts_DataCostCenter CostCenter
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataCostCenter_C>(ts_BasicData.CostCenter).FirstOrDefault(c => c.CostCenterId == CostCenterId); }
        }

        public ts_DataCostTypes CostType
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataCostTypes_C>(ts_BasicData.CostType).FirstOrDefault(c => c.CostTypeId == CostTypeId); }
        }

        public ts_DataCostUnit CostUnit
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataCostUnit_C>(ts_BasicData.CostUnit).FirstOrDefault(c => c.CostUnitId == CostUnitId); }
        }

        public ts_DataBudgetItem BudgetItem
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataBudgetItem_C>(ts_BasicData.BudgetItem).FirstOrDefault(b => b.BudgetItemId == BudgetItemId); }
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Description) ? Compta : Compta + " " + Description;
        }
    }
}
