using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table TimeAccountUsage: a time account a work area of a contract uses.</summary>
    public class ts_DataTimeAccountUsage : ts_DataRecord
    {
        private static readonly string[] s_columns = { "PersContractPersoId", "ZeitkontoID" };
        internal static readonly string SelectSql = Select("TimeAccountUsage", "TimeAccountUsageId", s_columns);

        internal ts_DataTimeAccountUsage(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataTimeAccountUsage(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "TimeAccountUsage"; } }

        protected override string KeyColumn { get { return "TimeAccountUsageId"; } }

        protected override string[] Columns { get { return s_columns; } }

        internal int PersContractPersoId
        {
            get { return Get<int>("PersContractPersoId"); }
            set { Set("PersContractPersoId", value); }
        }

        public int ZeitkontoID
        {
            get { return Get<int>("ZeitkontoID"); }
            set { Set("ZeitkontoID", value); }
        }

        public ts_DataPersContractPerso ContractPerso
        {
            get { return Connection.Load(ts_DataPersContractPerso.SelectSql + " WHERE t.PersContractPersoId = @p0", r => new ts_DataPersContractPerso(Connection, r), PersContractPersoId).FirstOrDefault(); }
            set { PersContractPersoId = value == null ? 0 : value.PersContractPersoId; }
        }
    }
}
