using System.Collections.Generic;

namespace Jalbeno.DataClasses.TimeAccountSettings
{
    /// <summary>Settings of a standby account: the predicates that weight the standby times.</summary>
    public class StandByDutySettings
    {
        public StandByDutySettings()
        {
            WorkItemPredicates = new List<WorkTimePredicate>();
        }

        public List<WorkTimePredicate> WorkItemPredicates { get; set; }
    }
}
