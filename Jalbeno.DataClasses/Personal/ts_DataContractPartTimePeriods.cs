/*
 * Maps a row of ContractPartTimePeriods onto the base record's name-keyed storage. Every property
 * reads and writes through Get and Set with a column name from s_columns. The same array feeds
 * SelectSql, through Select, and the Columns override, so the query and the stored columns stay in
 * step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table ContractPartTimePeriods: a period in which a work area of a contract is worked part time, with the share of the full time (percent).</summary>
    public class ts_DataContractPartTimePeriods : ts_DataRecord
    {
        /// <summary>
        /// The Get and Set keys below must match these names exactly. The property End maps to the
        /// column EndDate, and the key PartTimePeriodId is kept apart from this list.
        /// </summary>
        private static readonly string[] s_columns = { "PersContractPersoId", "Start", "EndDate", "Percentage" };
        internal static readonly string SelectSql = Select("ContractPartTimePeriods", "PartTimePeriodId", s_columns);

        internal ts_DataContractPartTimePeriods(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataContractPartTimePeriods(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "ContractPartTimePeriods"; } }

        protected override string KeyColumn { get { return "PartTimePeriodId"; } }

        protected override string[] Columns { get { return s_columns; } }

        /// <summary>
        /// This is the foreign key to the contract person row. ContractPerso reads it for its query
        /// and writes it in its setter.
        /// </summary>
        internal int PersContractPersoId
        {
            get { return Get<int>("PersContractPersoId"); }
            set { Set("PersContractPersoId", value); }
        }

        public DateTime? Start
        {
            get { return Get<DateTime?>("Start"); }
            set { Set("Start", value); }
        }

        public DateTime? End
        {
            get { return Get<DateTime?>("EndDate"); }
            set { Set("EndDate", value); }
        }

        /// <summary>
        /// Percentage is a plain double with no range check, so 50 means half of the full time only
        /// if callers keep that convention.
        /// </summary>
        public double Percentage
        {
            get { return Get<double>("Percentage"); }
            set { Set("Percentage", value); }
        }

        /// <summary>
        /// The getter runs a query on every read and builds a new object each time. It returns null
        /// when no row has the key, for instance after the setter stored 0 for a null value.
        /// </summary>
        public ts_DataPersContractPerso ContractPerso
        {
            get { return Connection.Load(ts_DataPersContractPerso.SelectSql + " WHERE t.PersContractPersoId = @p0", r => new ts_DataPersContractPerso(Connection, r), PersContractPersoId).FirstOrDefault(); }
            set { PersContractPersoId = value == null ? 0 : value.PersContractPersoId; }
        }
    }
}
