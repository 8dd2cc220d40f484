// Stand-in for Infragistics.Win.UltraWinSchedule.Month (Infragistics): one month of a calendar,
// as the first month a multi-month view shows.
using System;

namespace Infragistics.Win.UltraWinSchedule
{
    public class Month
    {
        internal Month(DateTime date)
        {
            FirstDate = new DateTime(date.Year, date.Month, 1);
        }

        internal DateTime FirstDate { get; private set; }
    }
}
