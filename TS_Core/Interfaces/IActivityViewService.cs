using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>The dialogs of activities.</summary>
    public interface IActivityViewService
    {
        /// <summary>Shows the activity's details to edit (topMost above other programs' windows); succeeds when the user saved them.</summary>
        OperationResult ShowActivityDetails(ts_DataAuff activity, bool topMost);
    }
}
