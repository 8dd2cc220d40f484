using System;

namespace Jalbeno.Framework.Tools
{
    /// <summary>
    /// A period from Start to End with an optional caption. Two periods are equal when their start
    /// and end are equal.
    /// </summary>
    public partial struct Zeitraum
    {
        private DateTime m_start;
        private DateTime m_end;

        public Zeitraum(DateTime start, DateTime end) : this()
        {
            m_start = start;
            m_end = end;
        }

        /// <summary>A missing start is open to the earliest date, a missing end to the latest.</summary>
        public Zeitraum(DateTime? start, DateTime? end) : this(start ?? DateTime.MinValue, end ?? DateTime.MaxValue)
        {
        }

        public DateTime Start
        {
            get { return m_start; }
            set { m_start = value; }
        }

        public DateTime End
        {
            get { return m_end; }
            set { m_end = value; }
        }

        /// <summary>The name under which the period is offered for selection.</summary>
        public string Caption { get; set; }

        /// <summary>True for the default period, which has neither start nor end.</summary>
        public bool IsEmpty
        {
            get { return m_start == default(DateTime) && m_end == default(DateTime); }
        }

        /// <summary>
        /// Whether the date lies within the period, both ends included. With withTime the times of
        /// day count; without, only the days are compared, so any time on the last day is inside.
        /// </summary>
        public bool ContainsDate(DateTime date, bool withTime = false)
        {
            if (withTime)
                return m_start <= date && date <= m_end;
            return m_start.Date <= date.Date && date.Date <= m_end.Date;
        }

        /// <summary>The number of days the period touches, the first and last included.</summary>
        public int NumDays
        {
            get { return (m_end.Date - m_start.Date).Days + 1; }
        }

        /// <summary>Whether the moment lies within the period, times of day included.</summary>
        public bool ContainsDateTime(DateTime date)
        {
            return ContainsDate(date, true);
        }

        /// <summary>The length of the period.</summary>
        public TimeSpan GetTimeSpan()
        {
            return m_end - m_start;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is Zeitraum))
                return false;
            var other = (Zeitraum)obj;
            return m_start == other.m_start && m_end == other.m_end;
        }

        public override int GetHashCode()
        {
            return m_start.GetHashCode() ^ (m_end.GetHashCode() * 397);
        }

        public static bool operator ==(Zeitraum left, Zeitraum right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(Zeitraum left, Zeitraum right)
        {
            return !left.Equals(right);
        }

        /// <summary>The period in the given format; HH_MI_SS_DASH_HH_MI_SS writes the times of day, e.g. "08:00-12:30".</summary>
        /// <summary>Whether the two periods share at least a moment, ends included.</summary>
        public bool OverlapsWith(Zeitraum other)
        {
            return Start <= other.End && other.Start <= End;
        }

        /// <summary>Start and end in the date format, joined by " - ", e.g. "2024-08-01 - 2025-07-31".</summary>
        public string ToString(string format)
        {
            if (format == "shortdot")
                return Start.ToString("dd.MM.") + "-" + End.ToString("dd.MM.");
            return Start.ToString(format) + " - " + End.ToString(format);
        }

        public string ToString(ts_TimeFormat format)
        {
            return m_start.ToString("HH:mm") + "-" + m_end.ToString("HH:mm");
        }

        public override string ToString()
        {
            return Caption ?? string.Format("{0:d} - {1:d}", m_start, m_end);
        }
    }
}
