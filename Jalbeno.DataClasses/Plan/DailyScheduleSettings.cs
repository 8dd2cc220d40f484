using System.Collections.Generic;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>The settings of a daily schedule: the names of the owner groups whose roles it casts.</summary>
    public class DailyScheduleSettings
    {
        public List<string> OwnerGroups { get; set; }
    }
}
