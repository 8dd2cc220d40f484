using System.Data;
using System.Linq;
using Jalbeno.DataClasses.CostManagement;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>
    /// One row of the table BudgetItem: an item of the budget, a budget account (its number and description) costs are
    /// booked on, of one cost type or (NULL) of all, offered in a module (the staff planning's cash commands).
    /// </summary>
    public class ts_DataBudgetItem : ts_DataRecord
    {
        private static readonly string[] s_columns = { "Number", "Description", "CostTypeId", "Module" };
        internal static readonly string SelectSql = Select("BudgetItem", "BudgetItemId", s_columns);

        internal ts_DataBudgetItem(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataBudgetItem(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "BudgetItem"; } }

        protected override string KeyColumn { get { return "BudgetItemId"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int BudgetItemId
        {
            get { return Key; }
        }

        public string Number
        {
            get { return Get<string>("Number"); }
            set { Set("Number", value); }
        }

        public string Description
        {
            get { return Get<string>("Description"); }
            set { Set("Description", value); }
        }

        public int? CostTypeId
        {
            get { return Get<int?>("CostTypeId"); }
            set { Set("CostTypeId", value); }
        }

        public ts_Module Module
        {
            get { return Get<ts_Module>("Module"); }
            set { Set("Module", value); }
        }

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
