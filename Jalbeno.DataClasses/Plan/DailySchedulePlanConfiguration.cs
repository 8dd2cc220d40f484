using System;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>What a daily schedule's document shows: from which date, how many days, of which daily schedule.</summary>
    public class DailySchedulePlanConfiguration
    {
        public DateTime Date { get; set; }

        public int Days { get; set; }

        public ts_DataDailySchedule DailySchedule { get; set; }
    }
}
