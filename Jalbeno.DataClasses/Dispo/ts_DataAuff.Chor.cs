using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Framework;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataAuff : IComparable<ts_DataAuff>
    {
        /// <summary>Orders activities by their start, those starting together by number (the planner's columns).</summary>
        public int CompareTo(ts_DataAuff other)
        {
            int result = Start.CompareTo(other.Start);
            return result != 0 ? result : AuffNr.CompareTo(other.AuffNr);
        }

        /// <summary>The colours of the production (its genre's); empty without one.</summary>
        public BackAndForeColor Colors
        {
            get { return Stueck == null || Stueck.Genre == null ? new BackAndForeColor() : Stueck.Genre.Colors; }
        }

        private IList<ts_DataXHDelAufführg> m_unconfirmedLog;

        /// <summary>The logged changes of the activity the user has not confirmed yet (loaded on first use or by ts_DataAuff_C.LoadUncomfirmedLog).</summary>
        public IList<ts_DataXHDelAufführg> AuffLogUnComfirmd
        {
            get { return m_unconfirmedLog ?? (m_unconfirmedLog = LoadUnconfirmedLog(Connection, new[] { AuffNr })[AuffNr].ToList()); }
            internal set { m_unconfirmedLog = value; }
        }

        internal static ILookup<int, ts_DataXHDelAufführg> LoadUnconfirmedLog(TsDBA connection, IEnumerable<int> activities)
        {
            string user = Global.ts_evt.Security == null || Global.ts_evt.Security.User == null ? connection.UserName : Global.ts_evt.Security.User.UserName;
            SqlWhere where = new SqlWhere().AddIn("t.AuffNr", activities);
            where.Add("t.HistoryID NOT IN (SELECT c.HistoryID FROM LogConfirmation c WHERE c.UserName = {0})", user);
            return connection.Load(History.ts_DataActivityHistory.SelectSql + where + " ORDER BY t.HistoryID", r => new ts_DataXHDelAufführg(connection, r), where.Values).ToLookup(h => h.AuffNr);
        }

        /// <summary>The type of the activity.</summary>
        public ts_DataAuffTyp ActivityType
        {
            get { return AuffTyp; }
        }

        /// <summary>The number of the activity among the production's activities of its type (cancelled ones left out), counted by date and time.</summary>
        public string ProbenNr()
        {
            if (Stueck == null || AuffTyp == null)
                return string.Empty;
            object count = Connection.ExecuteScalar("SELECT COUNT(*) FROM Auff t WHERE t.Snr = @p0 AND t.AuffTNr = @p1 AND t.Status <> @p2 AND (t.Datum < @p3 OR (t.Datum = @p3 AND t.AuffNr <= @p4))",
                Stueck.SNr, AuffTyp.AuffTNr, (int)ts_AuffStatus.Abgesagt, Datum, AuffNr);
            return Convert.ToString(count);
        }
    }
}
