using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table ProductionCost: an amount of a cost type planned for a production, for a role's fee when it is a cost of a contract.</summary>
    public class ts_DataCostProduction : ts_DataRecord
    {
        private static readonly string[] s_columns = { "SNr", "CostTypeId", "CostValue", "ContractRolleId" };
        internal static readonly string SelectSql = Select("ProductionCost", "ProductionCostId", s_columns);

        internal ts_DataCostProduction(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataCostProduction(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "ProductionCost"; } }

        protected override string KeyColumn { get { return "ProductionCostId"; } }

        protected override string[] Columns { get { return s_columns; } }

        internal int ProductionCostId
        {
            get { return Key; }
        }

        internal int SNr
        {
            get { return Get<int>("SNr"); }
            set { Set("SNr", value); }
        }

        public float CostValue
        {
            get { return Get<float>("CostValue"); }
            set { Set("CostValue", value); }
        }

        /// <summary>The cost type of the amount (from the cached cost types).</summary>
        public ts_DataCostType Cost
        {
            get { return (ts_DataCostType)ts_evt.BasicCache.GetData_C<CostManagement.ts_DataCostTypes_C>(ts_BasicData.MoneyTypes).FirstOrDefault(c => c.CostTypeId == Get<int>("CostTypeId")); }
            set { Set("CostTypeId", value == null ? 0 : value.CostTypeId); }
        }

        public ts_DataStueck Production
        {
            get { return Connection.Load(ts_DataStueck.SelectSql + " WHERE t.SNr = @p0", r => new ts_DataStueck(Connection, r), SNr).FirstOrDefault(); }
            set { SNr = value == null ? 0 : value.SNr; }
        }

        /// <summary>The fee of a contract the cost is for; null for a cost of the production alone.</summary>
        public ts_DataPersContractRolle RoleContract
        {
            get
            {
                int? id = Get<int?>("ContractRolleId");
                return id == null ? null : Connection.Load(ts_DataPersContractRolle.SelectSql + " WHERE t.ContractRolleId = @p0", r => new ts_DataPersContractRolle(Connection, r), id.Value).FirstOrDefault();
            }
            set { Set("ContractRolleId", value == null ? (int?)null : value.ContractRolleId); }
        }
    }
}
