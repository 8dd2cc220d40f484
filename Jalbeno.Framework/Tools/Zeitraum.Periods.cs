using System;

namespace Jalbeno.Framework.Tools
{
    public partial struct Zeitraum : IComparable<Zeitraum>
    {
        /// <summary>
        /// Whether the periods share a moment; ExcludeOutside and End do not count periods that only touch at an end.
        /// </summary>
        public bool OverlapsWith(Zeitraum other, PeriodComparisonType comparisonType)
        {
            if (comparisonType == PeriodComparisonType.ExcludeOutside || comparisonType == PeriodComparisonType.End)
                return Start < other.End && other.Start < End;
            return Start <= other.End && other.Start <= End;
        }

        /// <summary>The part both periods share; null when they share none.</summary>
        public Zeitraum? GetOverlappingPeriod(Zeitraum other)
        {
            DateTime start = Start > other.Start ? Start : other.Start;
            DateTime end = End < other.End ? End : other.End;
            return start <= end ? new Zeitraum(start, end) : (Zeitraum?)null;
        }

        /// <summary>The days of the period, the first and the last included.</summary>
        public System.Collections.Generic.IEnumerable<DateTime> Days
        {
            get
            {
                for (DateTime day = Start.Date; day <= End.Date; day = day.AddDays(1))
                    yield return day;
            }
        }

        /// <summary>Whether every day of the other period lies within this one.</summary>
        public bool ContainsPeriod(Zeitraum other)
        {
            return Start.Date <= other.Start.Date && other.End.Date <= End.Date;
        }

        /// <summary>
        /// Whether the other period lies within this one: by days, or by the times themselves with CompleteBetween (without
        /// touching the ends with ExcludeOutside); with IntervalOverlapping whether they share a moment.
        /// </summary>
        public bool ContainsPeriod(Zeitraum other, PeriodComparisonType comparisonType)
        {
            if (comparisonType == PeriodComparisonType.IntervalOverlapping)
                return OverlapsWith(other, comparisonType);
            if (comparisonType == PeriodComparisonType.CompleteBetween)
                return Start <= other.Start && other.End <= End;
            if (comparisonType == PeriodComparisonType.ExcludeOutside)
                return Start < other.Start && other.End < End;
            return ContainsPeriod(other);
        }

        /// <summary>Whether the day lies within the period; no day lies within any period.</summary>
        public bool ContainsDate(DateTime? date)
        {
            return date.HasValue && ContainsDate(date.Value);
        }

        /// <summary>The number of calendar months the period covers completely.</summary>
        public int FullMonth
        {
            get
            {
                DateTime first = Start.Day == 1 ? Start.Date : new DateTime(Start.Year, Start.Month, 1).AddMonths(1);
                DateTime last = End.Date.AddDays(1).Day == 1 ? End.Date : new DateTime(End.Year, End.Month, 1).AddDays(-1);
                return first > last ? 0 : (last.Year - first.Year) * 12 + last.Month - first.Month + 1;
            }
        }

        /// <summary>The days of the period outside the calendar months it covers completely.</summary>
        public int DaysNotInFullMonth
        {
            get
            {
                int days = (int)(End.Date - Start.Date).TotalDays + 1;
                DateTime first = Start.Day == 1 ? Start.Date : new DateTime(Start.Year, Start.Month, 1).AddMonths(1);
                return FullMonth == 0 ? days : days - (int)(first.AddMonths(FullMonth) - first).TotalDays;
            }
        }

        /// <summary>The whole weeks of the period (its days, both ends included, by seven).</summary>
        public int GetTotalWeeks()
        {
            return (int)((End.Date - Start.Date).TotalDays + 1) / 7;
        }

        /// <summary>The period as a reader says it: "01.08.2024 - 31.07.2025", or "from ..." or "until ..." when an end is open.</summary>
        public string PrettyPrint()
        {
            bool openStart = Start == DateTime.MinValue;
            bool openEnd = End == DateTime.MaxValue;
            if (openStart && openEnd)
                return string.Empty;
            if (openEnd)
                return string.Format("from {0:d}", Start);
            if (openStart)
                return string.Format("until {0:d}", End);
            return string.Format("{0:d} - {1:d}", Start, End);
        }

        /// <summary>The period as a reader says it (PrettyPrint()), with the times of day in the format when one is given.</summary>
        public string PrettyPrint(string timeFormat)
        {
            if (string.IsNullOrEmpty(timeFormat))
                return PrettyPrint();
            return PrettyPrint(Start == DateTime.MinValue ? (DateTime?)null : Start, End == DateTime.MaxValue ? (DateTime?)null : End, false, false)
                   .Replace(Start.ToString("d"), Start.ToString("d") + " " + Start.ToString(timeFormat))
                   .Replace(End.ToString("d"), End.ToString("d") + " " + End.ToString(timeFormat));
        }

        /// <summary>
        /// The period of the days as a reader says it: "01.08.2024 - 31.07.2025", "from ..." or
        /// "until ..." for an open end; sameDayOnce shows a period within one day as that day;
        /// withStartTime adds the start's time of day to the first day.
        /// </summary>
        public static string PrettyPrint(DateTime? start, DateTime? end, bool sameDayOnce, bool withStartTime = false)
        {
            if (start == null && end == null)
                return string.Empty;
            string first = start == null ? null : start.Value.ToString("d") + (withStartTime ? " " + start.Value.ToString("t") : string.Empty);
            if (end == null)
                return string.Format("from {0}", first);
            if (start == null)
                return string.Format("until {0:d}", end.Value);
            if (sameDayOnce && start.Value.Date == end.Value.Date)
                return first;
            return string.Format("{0} - {1:d}", first, end.Value);
        }

        /// <summary>Periods are ordered by start, then by end.</summary>
        public int CompareTo(Zeitraum other)
        {
            int result = Start.CompareTo(other.Start);
            return result != 0 ? result : End.CompareTo(other.End);
        }
    }
}
