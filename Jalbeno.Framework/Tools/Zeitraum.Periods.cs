using System;

namespace Jalbeno.Framework.Tools
{
    public partial struct Zeitraum : IComparable<Zeitraum>
    {
        /// <summary>Whether the periods share a moment; ExcludeOutside does not count periods that only touch at an end.</summary>
        public bool OverlapsWith(Zeitraum other, PeriodComparisonType comparisonType)
        {
            if (comparisonType == PeriodComparisonType.ExcludeOutside)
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

        /// <summary>Whether every day of the other period lies within this one.</summary>
        public bool ContainsPeriod(Zeitraum other)
        {
            return Start.Date <= other.Start.Date && other.End.Date <= End.Date;
        }

        /// <summary>Whether the other period lies within this one: by days, or by the times themselves with CompleteBetween (without touching the ends with ExcludeOutside).</summary>
        public bool ContainsPeriod(Zeitraum other, PeriodComparisonType comparisonType)
        {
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

        /// <summary>The period as PrettyPrint() says it, the text given for a period open at both ends.</summary>
        public string PrettyPrint(string unlimitedText)
        {
            return Start == DateTime.MinValue && End == DateTime.MaxValue ? unlimitedText : PrettyPrint();
        }

        /// <summary>Periods are ordered by start, then by end.</summary>
        public int CompareTo(Zeitraum other)
        {
            int result = Start.CompareTo(other.Start);
            return result != 0 ? result : End.CompareTo(other.End);
        }
    }
}
