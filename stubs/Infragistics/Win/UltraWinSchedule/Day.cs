// Stand-in for Infragistics.Win.UltraWinSchedule.Day (Infragistics): one day of a calendar.
using System;

namespace Infragistics.Win.UltraWinSchedule
{
    public class Day
    {
        internal Day(DateTime date)
        {
            Date = date.Date;
        }

        public DateTime Date { get; private set; }
    }
}
