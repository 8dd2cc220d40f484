using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso.DutyRosterRelease
{
    /// <summary>Duty roster periods; where several overlap the same days, the latest (the current status) comes first.</summary>
    public class ts_DataDutyRosterPeriod_C : List<ts_DataDutyRosterPeriod>
    {
        public ts_DataDutyRosterPeriod_C(TsDBA connection)
        {
        }

        /// <summary>The periods of the departments that overlap the period (all when it is null).</summary>
        /// <summary>The period with the key (-1: none, for a collection that only makes new ones).</summary>
        public ts_DataDutyRosterPeriod_C(TsDBA connection, int dutyRosterPeriodId) : this(connection)
        {
            RemoveAll(p => p.Value != dutyRosterPeriodId);
        }

        public ts_DataDutyRosterPeriod_C(TsDBA connection, IEnumerable<ts_DataDienstplanArten> departments, Zeitraum? period = null)
        {
            SqlWhere where = new SqlWhere();
            where.AddIn("t.DienstplanArtenID", departments.Select(d => d.DienstplanArtenID));
            if (period != null)
            {
                where.Add("t.Von <= {0} AND t.Bis >= {1}", period.Value.End.Date, period.Value.Start.Date);
            }
            AddRange(connection.Load(ts_DataDutyRosterPeriod.SelectSql + where + " ORDER BY t.DutyRosterPeriodID DESC", record => new ts_DataDutyRosterPeriod(connection, record), where.Values));
        }

        /// <summary>A new period (saved with Save).</summary>
        public ts_DataDutyRosterPeriod GetNew()
        {
            var result = new ts_DataDutyRosterPeriod(Global.ts_evt.aktConnection);
            Add(result);
            return result;
        }
    }
}
