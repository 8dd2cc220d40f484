using System.Data;
using System.Linq;
using Jalbeno.DataClasses.CostManagement;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>One row of the table BudgetItem: a budget account (number, description), of one cost type or (NULL) of all.</summary>
    public class ts_DataBudgetItem : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.BudgetItemId, t.Number, t.Description, t.CostTypeId, t.LastModified, t.UserModified FROM BudgetItem t";

        internal ts_DataBudgetItem(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            BudgetItemId = Field<int>(record, 0);
            Number = Field<string>(record, 1);
            Description = Field<string>(record, 2);
            CostTypeId = Field<int?>(record, 3);
        }

        public override int Value
        {
            get { return BudgetItemId; }
        }

        public int BudgetItemId { get; private set; }

        public string Number { get; private set; }

        public string Description { get; private set; }

        public int? CostTypeId { get; private set; }

        public ts_DataCostTypes CostType
        {
            get { return CostTypeId == null ? null : ts_evt.BasicCache.GetData_C<ts_DataCostTypes_C>(ts_BasicData.CostType).FirstOrDefault(c => c.CostTypeId == CostTypeId.Value); }
        }

        public override string ToString()
        {
            return Description;
        }
    }
}
