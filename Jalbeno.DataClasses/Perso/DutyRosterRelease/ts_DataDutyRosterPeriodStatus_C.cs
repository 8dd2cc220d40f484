using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Perso.DutyRosterRelease
{
    /// <summary>The statuses of duty roster periods.</summary>
    public class ts_DataDutyRosterPeriodStatus_C : List<ts_DataDutyRosterPeriodStatus>
    {
        public ts_DataDutyRosterPeriodStatus_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataDutyRosterPeriodStatus.SelectSql + " ORDER BY t.StatusID", record => new ts_DataDutyRosterPeriodStatus(connection, record)));
        }

        /// <summary>The status of closed periods (the cached instance); null when there is none.</summary>
        public static ts_DataDutyRosterPeriodStatus GetCloseStatus()
        {
            return Global.ts_evt.BasicCache.GetData_C<ts_DataDutyRosterPeriodStatus_C>(Global.ts_BasicData.DutyRosterPeriodStatus).FirstOrDefault(s => s.IsClosedStatus);
        }

        /// <summary>The status of periods being drafted (the cached instance); null when there is none.</summary>
        public static ts_DataDutyRosterPeriodStatus GetDraftStatus()
        {
            return Global.ts_evt.BasicCache.GetData_C<ts_DataDutyRosterPeriodStatus_C>(Global.ts_BasicData.DutyRosterPeriodStatus).FirstOrDefault(s => s.IsDraftStatus);
        }
    }
}
