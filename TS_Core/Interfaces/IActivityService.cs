using System;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>Reads, makes and deletes activities.</summary>
    public interface IActivityService
    {
        /// <summary>The activity with the number, null when there is none.</summary>
        ts_DataAuff GetActivity(int activityId);

        /// <summary>A new activity on the stage starting at the start (not yet saved).</summary>
        ts_DataAuff GetNewActivity(DateTime start, ts_DataBuehne stage);

        OperationResult DeleteActivity(ts_DataAuff activity);
    }
}
