using System.Data;
using System.Linq;
using Jalbeno.DataClasses.CostManagement;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table ProductionCost: an amount of a cost type planned for a production.</summary>
    public class ts_DataStueckCost : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.ProductionCostId, t.SNr, t.CostTypeId, t.CostValue, t.LastModified, t.UserModified FROM ProductionCost t";

        private readonly int m_costTypeId;

        internal ts_DataStueckCost(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ProductionCostId = Field<int>(record, 0);
            SNr = Field<int>(record, 1);
            m_costTypeId = Field<int>(record, 2);
            CostValue = Field<double>(record, 3);
        }

        public override int Value
        {
            get { return ProductionCostId; }
        }

        internal int ProductionCostId { get; private set; }

        internal int SNr { get; private set; }

        /// <summary>The cost type of the amount.</summary>
        public ts_DataCostTypes Cost
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataCostTypes_C>(ts_BasicData.MoneyTypes).FirstOrDefault(c => c.CostTypeId == m_costTypeId); }
        }

        public double CostValue { get; private set; }
    }
}
