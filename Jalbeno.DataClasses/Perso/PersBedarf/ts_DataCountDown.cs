using System;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.DataClasses.Perso.PersBedarf
{
    /// <summary>One row of the table CountDown: the staff demand of an activity type of a production (its roles hold the numbers).</summary>
    public class ts_DataCountDown : ts_DataEditable
    {
        internal const string SelectSql = "SELECT t.CountDownID, t.Snr, t.AuffTNr, t.LastModified, t.UserModified FROM CountDown t";

        internal ts_DataCountDown(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataCountDown(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            CountDownID = Field<int>(record, 0);
            Snr = Field<int>(record, 1);
            AuffTNr = Field<int>(record, 2);
            MarkSaved();
        }

        protected override string Table { get { return "CountDown"; } }

        protected override string KeyColumn { get { return "CountDownID"; } }

        protected override string[] Columns { get { return new[] { "Snr", "AuffTNr" }; } }

        protected override object[] GetValues()
        {
            return new object[] { Snr, AuffTNr };
        }

        protected override int Key
        {
            get { return CountDownID; }
            set { CountDownID = value; }
        }

        public int CountDownID { get; private set; }

        public int Snr { get; private set; }

        public int AuffTNr { get; private set; }

        public ts_DataStueck Stueck
        {
            get { return Connection.Load(ts_DataStueck.SelectSql + " WHERE t.SNr = @p0", record => new ts_DataStueck(Connection, record), Snr).FirstOrDefault(); }
            set { Snr = value == null ? 0 : value.SNr; }
        }

        public ts_DataAuffTyp AuffTyp
        {
            get { return new ts_DataAuffTyp_C(Connection).FirstOrDefault(t => t.AuffTNr == AuffTNr); }
            set { AuffTNr = value == null ? 0 : value.AuffTNr; }
        }
    }
}
