// Stand-in for Infragistics.Win.UltraWinSchedule.SelectedDateRanges (Infragistics): the selected
// days of a calendar, read as unbroken runs of days in date order.
using System;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinSchedule
{
    public class SelectedDateRanges
    {
        private readonly SortedSet<DateTime> m_days = new SortedSet<DateTime>();

        internal event EventHandler Changed;

        public int Count
        {
            get { return Ranges().Count; }
        }

        public DateRange this[int index]
        {
            get { return Ranges()[index]; }
        }

        public void Clear()
        {
            m_days.Clear();
            OnChanged();
        }

        public void Add(DateTime date)
        {
            Add(date, date);
        }

        /// <summary>Selects the day and the given number of days after it.</summary>
        public void Add(DateTime date, int additionalDays)
        {
            Add(date, date.AddDays(additionalDays));
        }

        /// <summary>Selects every day from the first to the last date.</summary>
        public void Add(DateTime first, DateTime last)
        {
            for (DateTime date = first.Date; date <= last.Date; date = date.AddDays(1))
                m_days.Add(date);
            OnChanged();
        }

        internal bool Contains(DateTime date)
        {
            return m_days.Contains(date.Date);
        }

        /// <summary>Replaces the selection by the days from first to last.</summary>
        internal void Set(DateTime first, DateTime last)
        {
            m_days.Clear();
            Add(first, last);
        }

        private List<DateRange> Ranges()
        {
            var ranges = new List<DateRange>();
            DateTime? start = null;
            DateTime previous = DateTime.MinValue;
            foreach (DateTime day in m_days)
            {
                if (start != null && day != previous.AddDays(1))
                {
                    ranges.Add(new DateRange(start.Value, previous));
                    start = null;
                }
                if (start == null)
                    start = day;
                previous = day;
            }
            if (start != null)
                ranges.Add(new DateRange(start.Value, previous));
            return ranges;
        }

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }
}
