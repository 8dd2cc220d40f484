using System;

namespace Jalbeno.Chor.Forms
{
    /// <summary>Where a new activity from the planner starts: the day and whether it is a morning one.</summary>
    public class NewActivityInformation
    {
        public NewActivityInformation(DateTime date)
        {
            Date = date;
        }

        public DateTime Date { get; private set; }

        public bool IsMorning { get; set; }
    }
}
