// Stand-in for Infragistics.Win.UltraWinSchedule.ActivitiesDragCompleteEventArgs (Infragistics):
// a drag of appointments has ended; Canceled when the user broke it off.
using System;

namespace Infragistics.Win.UltraWinSchedule
{
    public class ActivitiesDragCompleteEventArgs : EventArgs
    {
        public ActivitiesDragCompleteEventArgs(bool canceled)
        {
            Canceled = canceled;
        }

        public bool Canceled { get; private set; }
    }
}
