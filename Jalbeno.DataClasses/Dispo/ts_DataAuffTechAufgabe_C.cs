using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The tasks of activities.</summary>
    public class ts_DataAuffTechAufgabe_C : List<ts_DataAuffTechAufgabe>
    {
        private readonly TsDBA m_connection;

        public ts_DataAuffTechAufgabe_C(TsDBA connection, IEnumerable<ts_DataAuff> activities)
        {
            m_connection = connection;
            SqlWhere where = new SqlWhere().AddIn("t.AuffNr", activities.Select(a => a.AuffNr));
            Load(where);
        }

        public ts_DataAuffTechAufgabe_C(TsDBA connection, ts_DataAuff activity) : this(connection, new[] { activity })
        {
        }

        /// <summary>The task with the key; -1 (or none) gives an empty collection to make new tasks with GetNew.</summary>
        public ts_DataAuffTechAufgabe_C(TsDBA connection, int taskId = -1)
        {
            m_connection = connection;
            if (taskId >= 0)
                Load(new SqlWhere().Add("t.AuffTechAufgabeID = {0}", taskId));
        }

        /// <summary>The tasks of the activities on the days of the period, of the work groups when given.</summary>
        public ts_DataAuffTechAufgabe_C(TsDBA connection, Zeitraum period, IEnumerable<ts_DataABGruppe> groups)
        {
            m_connection = connection;
            SqlWhere where = new SqlWhere().Add("t.AuffNr IN (SELECT a.AuffNr FROM Auff a WHERE a.Datum >= {0} AND a.Datum < {1})", period.Start.Date, ts_DataClass.DayAfter(period.End));
            if (groups != null)
                where.AddIn("t.ABGruppeID", groups.Select(g => g.ABGruppeID));
            Load(where);
        }

        private void Load(SqlWhere where)
        {
            AddRange(m_connection.Load(ts_DataAuffTechAufgabe.SelectSql + where + " ORDER BY t.AuffNr, t.AuffTechAufgabeID", record => new ts_DataAuffTechAufgabe(m_connection, record), where.Values));
        }

        /// <summary>A new task (saved with its Save); it is added to the collection.</summary>
        public ts_DataAuffTechAufgabe GetNew()
        {
            var task = new ts_DataAuffTechAufgabe(m_connection);
            Add(task);
            return task;
        }

        /// <summary>The right of the logged-in user on the tasks.</summary>
        public static SQLRight GetPermission()
        {
            return ts_Security.GetPermission("AuffTechAufgabe", SQLRight.Write);
        }

        /// <summary>The tasks not bound to times: those of the time-span activities overlapping the period.</summary>
        public static ts_DataAuffTechAufgabe_C GetUnboundTasksByPeriod(Zeitraum period)
        {
            var tasks = new ts_DataAuffTechAufgabe_C(ts_evt.aktConnection);
            tasks.Load(new SqlWhere().Add("t.AuffNr IN (SELECT a.AuffNr FROM Auff a WHERE a.IsTimeSpan = {0} AND a.Datum < {1} AND a.BisZeit >= {2})", true, ts_DataClass.DayAfter(period.End), period.Start.Date));
            return tasks;
        }
    }
}
