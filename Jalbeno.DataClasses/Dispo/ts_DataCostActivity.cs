/*
 * Holds one per-performance cost amount as an editable record. The record constructor fills the
 * fields from the query, and the base class receives the table, key column, column names and
 * values through the overrides below. The cost type is stored only as its id and is resolved
 * through the basic cache when Cost is read.
 */
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.CostManagement;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table ActivityCost: an amount of a cost type planned for one performance (instead of its production's).</summary>
    public class ts_DataCostActivity : ts_DataEditable
    {
        /// <summary>
        /// The order must match GetValues: AuffNr takes ActivityId, CostTypeId takes m_costTypeId,
        /// and CostValue takes CostValue.
        /// </summary>
        private static readonly string[] s_columns = { "AuffNr", "CostTypeId", "CostValue" };
        internal const string SelectSql = "SELECT t.ActivityCostId, t.AuffNr, t.CostTypeId, t.CostValue, t.LastModified, t.UserModified FROM ActivityCost t";

        private int m_costTypeId;

        /// <summary>
        /// A new amount starts with ActivityCostId 0 and cost type id 0.
        /// </summary>
        internal ts_DataCostActivity(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataCostActivity(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ActivityCostId = Field<int>(record, 0);
            ActivityId = Field<int>(record, 1);
            m_costTypeId = Field<int>(record, 2);
            CostValue = Field<float>(record, 3);
            MarkSaved();
        }

        protected override string Table { get { return "ActivityCost"; } }

        protected override string KeyColumn { get { return "ActivityCostId"; } }

        protected override string[] Columns { get { return s_columns; } }

        protected override int Key
        {
            get { return ActivityCostId; }
            set { ActivityCostId = value; }
        }

        protected override object[] GetValues()
        {
            return new object[] { ActivityId, m_costTypeId, CostValue };
        }

        public int ActivityCostId { get; private set; }

        /// <summary>The number of the performance (AuffNr).</summary>
        public int ActivityId { get; set; }

        /// <summary>The cost type of the amount (from the cached cost types).</summary>
        public ts_DataCostType Cost
        {
            // Searches the cached cost types on every read. It yields null when no type has the
            // id, such as the 0 stored after null was assigned.
            get { return (ts_DataCostType)ts_evt.BasicCache.GetData_C<ts_DataCostTypes_C>(ts_BasicData.MoneyTypes).FirstOrDefault(c => c.CostTypeId == m_costTypeId); }
            set { m_costTypeId = value == null ? 0 : value.CostTypeId; }
        }

        public float CostValue { get; set; }
    }
}
