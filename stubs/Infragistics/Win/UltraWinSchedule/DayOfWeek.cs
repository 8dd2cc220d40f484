// Stand-in for Infragistics.Win.UltraWinSchedule.DayOfWeek (Infragistics): the settings of one
// weekday of a calendar; the month views shade days that are no work days.
using System;

namespace Infragistics.Win.UltraWinSchedule
{
    public class DayOfWeek
    {
        public DayOfWeek(System.DayOfWeek day)
        {
            Day = day;
            IsWorkDay = day != System.DayOfWeek.Saturday && day != System.DayOfWeek.Sunday;
        }

        public bool IsWorkDay { get; set; }

        public DateTime WorkDayEndTime { get; set; }

        internal System.DayOfWeek Day { get; private set; }
    }
}
