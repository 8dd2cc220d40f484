// Stand-in for Infragistics.Win.UltraWinSchedule.DateRange (Infragistics): an unbroken run of
// selected days; EndDate is the last day of the run.
using System;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinSchedule
{
    public class DateRange
    {
        internal DateRange(DateTime first, DateTime last)
        {
            var days = new List<Day>();
            for (DateTime date = first.Date; date <= last.Date; date = date.AddDays(1))
                days.Add(new Day(date));
            Days = days.AsReadOnly();
        }

        public IList<Day> Days { get; private set; }

        public Day FirstDay
        {
            get { return Days[0]; }
        }

        public Day LastDay
        {
            get { return Days[Days.Count - 1]; }
        }

        public DateTime StartDate
        {
            get { return FirstDay.Date; }
        }

        public DateTime EndDate
        {
            get { return LastDay.Date; }
        }
    }
}
