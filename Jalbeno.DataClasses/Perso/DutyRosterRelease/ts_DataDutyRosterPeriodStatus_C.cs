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
    }
}
