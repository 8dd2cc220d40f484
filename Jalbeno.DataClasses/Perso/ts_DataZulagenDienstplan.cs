using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table ZulagenDienstplan: a bonus of a type a person gets under a contract on a day of duty, with the cost unit it is booked to.</summary>
    public class ts_DataZulagenDienstplan : ts_DataRecord
    {
        private static readonly string[] s_columns = { "ContractID", "Datum", "ZulagenNr", "Wert", "CostUnitId" };
        internal static readonly string SelectSql = Select("ZulagenDienstplan", "ZulagenDienstplanId", s_columns);

        internal ts_DataZulagenDienstplan(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataZulagenDienstplan(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "ZulagenDienstplan"; } }

        protected override string KeyColumn { get { return "ZulagenDienstplanId"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int ContractID
        {
            get { return Get<int>("ContractID"); }
            set { Set("ContractID", value); }
        }

        public DateTime Datum
        {
            get { return Get<DateTime>("Datum"); }
            set { Set("Datum", value); }
        }

        internal int ZulagenNr
        {
            get { return Get<int>("ZulagenNr"); }
            set { Set("ZulagenNr", value); }
        }

        public double Wert
        {
            get { return Get<double>("Wert"); }
            set { Set("Wert", value); }
        }

        internal int? CostUnitId
        {
            get { return Get<int?>("CostUnitId"); }
            set { Set("CostUnitId", value); }
        }

        public ts_DataZulagen Zulage
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataZulagen_C>(ts_BasicData.patBonusTypes).FirstOrDefault(z => z.ZulagenNr == ZulagenNr); }
            set { ZulagenNr = value == null ? 0 : value.ZulagenNr; }
        }

        /// <summary>The cost unit the bonus is booked to; null for none.</summary>
        public ts_DataCostUnit CostUnit
        {
            get { return CostUnitId == null ? null : ts_evt.BasicCache.GetData_C<ts_DataCostUnit_C>(ts_BasicData.CostUnit).FirstOrDefault(c => c.CostUnitId == CostUnitId.Value); }
            set { CostUnitId = value == null ? (int?)null : value.CostUnitId; }
        }
    }
}
