using System.Collections.Generic;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>The daily schedule with a number (none when there is no such row); used by the session cache.</summary>
    public class ts_DataDailySchedule_C : List<ts_DataDailySchedule>
    {
        public ts_DataDailySchedule_C(TsDBA connection, int dailyScheduleID)
        {
            AddRange(connection.Load(ts_DataDailySchedule.SelectSql + " WHERE t.DailyScheduleID = @p0", record => new ts_DataDailySchedule(connection, record), dailyScheduleID));
        }
    }
}
