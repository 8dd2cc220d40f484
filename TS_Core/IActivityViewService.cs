using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Dispo.Layout;
using Jalbeno.Framework;

namespace Jalbeno.Core
{
    /// <summary>Shows activities to the user.</summary>
    public interface IActivityViewService
    {
        /// <summary>Opens the details of the activity; Success when the user saved changes.</summary>
        OperationResult ShowActivityDetails(ts_DataAuff activity);

        /// <summary>Shows the activity in the calendar view of the layout.</summary>
        void ShowActivityInCalendarView(ts_DataAuff activity, ts_DataDispoLayout layout);
        /// <summary>The same, above other programs' windows with topMost (for calls from another program).</summary>
        OperationResult ShowActivityDetails(ts_DataAuff activity, bool topMost);

        /// <summary>Shows the activity's details from a department's view (opened on the named page when one is given).</summary>
        OperationResult ShowActivityDetails(ts_DataAuff activity, Jalbeno.DataClasses.Perso.ts_DataDienstplanArten department, bool topMost, string pageName);

        /// <summary>Lets the user choose the season subscriptions of the activity and saves them.</summary>
        void ShowActivitySubscriptionDialog(ts_DataAuff activity);
    }
}
