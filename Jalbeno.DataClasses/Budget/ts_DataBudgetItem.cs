using System.Data;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>One row of the table BudgetItem: an item of the budget costs are booked on, of a module.</summary>
    public class ts_DataBudgetItem : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.BudgetItemId, t.Number, t.Description, t.Module, t.LastModified, t.UserModified FROM BudgetItem t";

        internal ts_DataBudgetItem(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            BudgetItemId = Field<int>(record, 0);
            Number = Field<string>(record, 1);
            Description = Field<string>(record, 2);
            Module = Field<ts_Module>(record, 3);
        }

        public override int Value
        {
            get { return BudgetItemId; }
        }

        public int BudgetItemId { get; private set; }

        public string Number { get; private set; }

        public string Description { get; private set; }

        public ts_Module Module { get; private set; }

        public override string ToString()
        {
            return (Number + " " + Description).Trim();
        }
    }
}
