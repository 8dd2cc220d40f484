using System;
using System.Collections.Generic;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Dispo.Forms.Activities
{
    /// <summary>The activities an activity grid is about to show; a handler may narrow them.</summary>
    public class ActivityGridData : EventArgs
    {
        public ActivityGridData(IEnumerable<ts_DataAuff> activities)
        {
            Activities = activities;
        }

        public IEnumerable<ts_DataAuff> Activities { get; set; }
    }
}
