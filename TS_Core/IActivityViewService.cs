using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework;

namespace Jalbeno.Core
{
    /// <summary>Shows activities to the user.</summary>
    public interface IActivityViewService
    {
        /// <summary>Opens the details of the activity; Success when the user saved changes.</summary>
        OperationResult ShowActivityDetails(ts_DataAuff activity);

        /// <summary>The same, above other programs' windows with topMost (for calls from another program).</summary>
        OperationResult ShowActivityDetails(ts_DataAuff activity, bool topMost);
    }
}
