/*
 * Wraps one ProductionDepartmentInfo row whose values live in the base record and are read and
 * written by column name through Get and Set. Production and Season run a fresh query on every
 * read, while Department is found in the basic cache. The static Load fetches the rows of many
 * productions at once and groups them by production number.
 */
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table ProductionDepartmentInfo: the notes of a department on a production, for one season or (SpzNr null) for all.</summary>
    public class ts_DataProductionDepartmentInfo : ts_DataRecord, IProductionDepartmentInformation
    {
        /// <summary>
        /// These names are both the columns and the keys the properties pass to Get and Set, so
        /// renaming one means changing both places.
        /// </summary>
        private static readonly string[] s_columns = { "Snr", "DienstplanArtenID", "SpzNr", "Note", "Note2" };
        /// <summary>
        /// Built by Select from the table name, key column and s_columns, the same values the
        /// overrides below return.
        /// </summary>
        internal static readonly string SelectSql = Select("ProductionDepartmentInfo", "ProductionDepartmentInfoId", s_columns);

        internal ts_DataProductionDepartmentInfo(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataProductionDepartmentInfo(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "ProductionDepartmentInfo"; } }

        protected override string KeyColumn { get { return "ProductionDepartmentInfoId"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int Snr
        {
            get { return Get<int>("Snr"); }
            set { Set("Snr", value); }
        }

        public int DienstplanArtenID
        {
            get { return Get<int>("DienstplanArtenID"); }
            set { Set("DienstplanArtenID", value); }
        }

        public int? SpzNr
        {
            get { return Get<int?>("SpzNr"); }
            set { Set("SpzNr", value); }
        }

        public string Note
        {
            get { return Get<string>("Note"); }
            set { Set("Note", value); }
        }

        public string Note2
        {
            get { return Get<string>("Note2"); }
            set { Set("Note2", value); }
        }

        public ts_DataStueck Production
        {
            // Queried anew on each read; it yields null when no production has the number.
            get { return Connection.Load(ts_DataStueck.SelectSql + " WHERE t.SNr = @p0", r => new ts_DataStueck(Connection, r), Snr).FirstOrDefault(); }
        }

        public ts_DataDienstplanArten Department
        {
            // Searches the cached departments on each read; it yields null when none has the id.
            get { return ts_evt.BasicCache.GetData_C<ts_DataDienstplanArten_C>(ts_BasicData.DienstplanArten).FirstOrDefault(d => d.DienstplanArtenID == DienstplanArtenID); }
        }

        public ts_DataSpielzeit Season
        {
            // A null SpzNr gives null without a query. Otherwise the result is the first matching
            // season, or null if there is none.
            get { return SpzNr == null ? null : Connection.Load(ts_DataSpielzeit.SelectSql + " WHERE t.SpzNr = @p0", r => new ts_DataSpielzeit(Connection, r), SpzNr.Value).FirstOrDefault(); }
        }

        /// <summary>The notes of the productions' departments (all seasons), by production.</summary>
        internal static ILookup<int, ts_DataProductionDepartmentInfo> Load(TsDBA connection, System.Collections.Generic.IEnumerable<int> productions)
        {
            SqlWhere where = new SqlWhere().AddIn("t.Snr", productions);
            // Example: productions 5 and 7 with rows only for 5 give a lookup whose [7] is an
            // empty sequence, not an error.
            return connection.Load(SelectSql + where, r => new ts_DataProductionDepartmentInfo(connection, r), where.Values).ToLookup(i => i.Snr);
        }
    }
}
