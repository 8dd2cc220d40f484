using System;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Perso.PersBedarf
{
    /// <summary>
    /// One row of the table CountDown: a step of the count-down of a kind for a production (or for an
    /// activity type of the productions, ForActivityType): an activity of a type, its start in minutes before
    /// or after the planned activity, its length, stage and notes, and the staff demands (Aufgaben, roles
    /// holding the numbers). The step without activity type is the performance itself.
    /// </summary>
    public class ts_DataCountDown : ts_DataEditable
    {
        internal const string SelectSql = "SELECT t.CountDownID, t.Snr, t.AuffTNr, t.CountDownArtID, t.ForAuffTNr, t.DurationMinutes, t.BeginnOffsetMinutes, t.AutoCreate, t.Bemerkung, t.BemerkungTechnik, t.ZrNr, t.LastModified, t.UserModified FROM CountDown t";

        private ts_DataBesetzungStd_C m_jobs;

        internal ts_DataCountDown(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataCountDown(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            CountDownID = Field<int>(record, 0);
            Snr = Field<int>(record, 1);
            AuffTNr = Field<int>(record, 2);
            CountDownArtID = Field<int>(record, 3);
            ForAuffTNr = Field<int?>(record, 4);
            DurationMinutes = Field<int>(record, 5);
            BeginnOffsetMinutes = Field<int>(record, 6);
            AutoCreate = Field<bool>(record, 7);
            Bemerkung = Field<string>(record, 8);
            BemerkungTechnik = Field<string>(record, 9);
            ZrNr = Field<int?>(record, 10);
            MarkSaved();
        }

        protected override string Table { get { return "CountDown"; } }

        protected override string KeyColumn { get { return "CountDownID"; } }

        protected override string[] Columns { get { return new[] { "Snr", "AuffTNr", "CountDownArtID", "ForAuffTNr", "DurationMinutes", "BeginnOffsetMinutes", "AutoCreate", "Bemerkung", "BemerkungTechnik", "ZrNr" }; } }

        protected override object[] GetValues()
        {
            return new object[] { Snr, AuffTNr, CountDownArtID, ForAuffTNr, DurationMinutes, BeginnOffsetMinutes, AutoCreate, Bemerkung, BemerkungTechnik, ZrNr };
        }

        protected override int Key
        {
            get { return CountDownID; }
            set { CountDownID = value; }
        }

        public int CountDownID { get; private set; }

        public int Snr { get; private set; }

        /// <summary>The activity type of the step; 0 for the performance itself.</summary>
        public int AuffTNr { get; set; }

        public int CountDownArtID { get; private set; }

        internal int? ForAuffTNr { get; private set; }

        /// <summary>How long the step's activity lasts.</summary>
        public int DurationMinutes { get; set; }

        /// <summary>The minutes the step starts after the planned activity (negative: before it).</summary>
        public int BeginnOffsetMinutes { get; set; }

        /// <summary>Whether the step is planned with the activity at once.</summary>
        public bool AutoCreate { get; set; }

        public string Bemerkung { get; set; }

        public string BemerkungTechnik { get; set; }

        public int? ZrNr { get; private set; }

        /// <summary>Whether the step is the performance itself (it has no activity type).</summary>
        public bool IsPerformance
        {
            get { return AuffTNr == 0; }
        }

        public ts_DataStueck Stueck
        {
            get { return Snr == 0 ? null : Connection.Load(ts_DataStueck.SelectSql + " WHERE t.SNr = @p0", record => new ts_DataStueck(Connection, record), Snr).FirstOrDefault(); }
            set { Snr = value == null ? 0 : value.SNr; }
        }

        public ts_DataAuffTyp AuffTyp
        {
            get { return new ts_DataAuffTyp_C(Connection).FirstOrDefault(t => t.AuffTNr == AuffTNr); }
            set { AuffTNr = value == null ? 0 : value.AuffTNr; }
        }

        public ts_DataCountDownArt CountDownArt
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataCountDownArt_C>(ts_BasicData.CountDownArt).FirstOrDefault(a => a.CountDownArtID == CountDownArtID); }
            set { CountDownArtID = value == null ? 0 : value.CountDownArtID; }
        }

        /// <summary>The activity type whose activities the count-down is planned for; null for a production's.</summary>
        public ts_DataAuffTyp ForActivityType
        {
            get { return ForAuffTNr == null ? null : new ts_DataAuffTyp_C(Connection).FirstOrDefault(t => t.AuffTNr == ForAuffTNr.Value); }
            set { ForAuffTNr = value == null ? (int?)null : value.AuffTNr; }
        }

        /// <summary>The stage of the step's activity; null for the planned activity's stage.</summary>
        public ts_DataBuehne Buehne
        {
            get { return ZrNr == null ? null : ts_evt.BasicCache.GetData_C<ts_DataBuehne_C>(ts_BasicData.Buehne).FirstOrDefault(b => b.Nr == ZrNr.Value); }
            set { ZrNr = value == null ? (int?)null : value.Nr; }
        }

        /// <summary>The staff demands of the step, loaded on first use.</summary>
        public ts_DataBesetzungStd_C Aufgaben
        {
            get { return m_jobs ?? (m_jobs = new ts_DataBesetzungStd_C(Connection, this)); }
        }

        /// <summary>Saves the step, then the demands loaded with it.</summary>
        public override bool Save(out string message)
        {
            if (!base.Save(out message))
                return false;
            if (m_jobs == null)
                return true;
            foreach (ts_DataBesetzungStd job in m_jobs)
            {
                job.CountDown = this;
                if (!job.Save(out message))
                    return false;
            }
            return true;
        }

        /// <summary>Deletes the step with its demands.</summary>
        public override bool Delete()
        {
            if (IsNew)
                return false;
            foreach (ts_DataBesetzungStd job in Aufgaben)
                job.Delete();
            return base.Delete();
        }
    }
}
