using System;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Chor.Forms
{
    /// <summary>The activity an activity context menu added, changed or deleted.</summary>
    public class ActivityEventHandlerArgs : EventArgs
    {
        public ActivityEventHandlerArgs(ts_DataAuff activity)
        {
            Activity = activity;
        }

        public ts_DataAuff Activity { get; private set; }
    }
}
