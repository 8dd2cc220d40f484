using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Plan;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>Builds the daily schedule's documents.</summary>
    public interface IDailyScheduleService
    {
        /// <summary>The line of the activity in the daily schedule configured.</summary>
        string CreateDocument(ts_DataAuff activity, DailySchedulePlanConfiguration configuration);
    }
}
