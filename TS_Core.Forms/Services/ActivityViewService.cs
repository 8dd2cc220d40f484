using System.Data.Common;
using System.Windows.Forms;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework;

namespace Jalbeno.Core.Forms.Services
{
    /// <summary>The IActivityViewService registered by the program start: the activity's details dialog, which saves the activity on OK.</summary>
    public class ActivityViewService : IActivityViewService
    {
        public OperationResult ShowActivityDetails(ts_DataAuff activity, bool topMost)
        {
            return UiThread.Invoke(() =>
            {
                using (var dialog = new ActivityDetailsDialog(activity) { TopMost = topMost })
                {
                    if (dialog.ShowDialog() != DialogResult.OK)
                        return new OperationResult(false, string.Empty, true);
                }
                try
                {
                    activity.Save();
                    return new OperationResult(true);
                }
                catch (DbException exception)
                {
                    return new OperationResult(false, exception.Message);
                }
            });
        }
    }
}
