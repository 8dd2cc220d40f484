using System.Collections.Generic;
using System.Data.Common;
using System.Windows.Forms;
using Jalbeno.Core.Commands;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Dispo.Layout;
using Jalbeno.Framework;

namespace Jalbeno.Core.Forms.Services
{
    /// <summary>The IActivityViewService registered by the program start: the activity's details dialog, which saves the activity on OK.</summary>
    public class ActivityViewService : IActivityViewService
    {
        public OperationResult ShowActivityDetails(ts_DataAuff activity)
        {
            return ShowActivityDetails(activity, false);
        }

        public OperationResult ShowActivityDetails(ts_DataAuff activity, bool topMost)
        {
            return UiThread.Invoke(() =>
            {
                using (var dialog = new ActivityDetailsDialog(activity) { TopMost = topMost })
                {
                    if (dialog.ShowDialog() != DialogResult.OK)
                        return OperationResult.Canceled();
                }
                try
                {
                    activity.Save();
                    return OperationResult.Succeeded();
                }
                catch (DbException exception)
                {
                    return OperationResult.Failed(exception.Message);
                }
            });
        }

        /// <summary>The details dialog shows the activity as a whole, whichever department's view opens it.</summary>
        public OperationResult ShowActivityDetails(ts_DataAuff activity, Jalbeno.DataClasses.Perso.ts_DataDienstplanArten department, bool topMost, string pageName)
        {
            return ShowActivityDetails(activity, topMost);
        }

        public void ShowActivitySubscriptionDialog(ts_DataAuff activity)
        {
            UiThread.Invoke(() =>
            {
                using (var dialog = new ActivitySubscriptionDialog(activity))
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                        activity.SaveSubscriptions(dialog.Subscriptions);
                }
                return OperationResult.Succeeded();
            });
        }

        /// <summary>The Dispo calendar (frmDispo) shows the activity's day; it is opened through its show command with the activity.</summary>
        public void ShowActivityInCalendarView(ts_DataAuff activity, ts_DataDispoLayout layout)
        {
            Dependency.Resolve<ICommandService>().ExecuteCommand("jalbeno.dispo.showdispocalendarview", new Dictionary<string, object> { { "activity", activity } });
        }
    }
}
