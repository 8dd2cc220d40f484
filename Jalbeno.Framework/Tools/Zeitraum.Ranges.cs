using System;
using System.Collections.Generic;

namespace Jalbeno.Framework.Tools
{
    public partial struct Zeitraum
    {
        /// <summary>The whole day (from its start to the start of the next day).</summary>
        public Zeitraum(DateTime day) : this(day.Date, day.Date)
        {
        }

        /// <summary>The days of the month, from its first to its last day.</summary>
        /// <summary>The days from the start's day on: 7 days from Monday give Monday to Sunday.</summary>
        public Zeitraum(DateTime start, int days) : this(start.Date, start.Date.AddDays(days - 1))
        {
        }

        public Zeitraum(YearMonth month) : this(month.FirstDay, month.LastDay)
        {
        }

        /// <summary>A range of the times of the day on the date (the end may lie on the next day).</summary>
        public Zeitraum(DateTime date, TimeRange range) : this(date.Date.Add(range.Start), date.Date.Add(range.End))
        {
        }

        /// <summary>The number of months from Start to End, both included.</summary>
        public int NumMonths
        {
            get { return (End.Year - Start.Year) * 12 + End.Month - Start.Month + 1; }
        }

        /// <summary>The number of calendar weeks (Monday to Sunday) the period touches.</summary>
        public int GetOverlapWeeks()
        {
            DateTime firstMonday = Start.Date.AddDays(-(((int)Start.DayOfWeek + 6) % 7));
            return (End.Date - firstMonday).Days / 7 + 1;
        }

        /// <summary>Whether the moment lies within the period; with withEnd false the end itself is outside.</summary>
        public bool ContainsDateTime(DateTime moment, bool withEnd = false)
        {
            return Start <= moment && (withEnd ? moment <= End : moment < End);
        }

        /// <summary>The part both periods share; null when they share nothing (or only an end, WithoutEnd).</summary>
        public Zeitraum? GetOverlappingPeriod(Zeitraum other, PeriodComparisonType comparison)
        {
            if (!OverlapsWith(other, comparison))
                return null;
            return new Zeitraum(Start > other.Start ? Start : other.Start, End < other.End ? End : other.End);
        }

        /// <summary>The minutes both periods share.</summary>
        public int OverlapsMinutesWith(Zeitraum other)
        {
            Zeitraum? overlap = GetOverlappingPeriod(other, PeriodComparisonType.WithoutEnd);
            return overlap == null ? 0 : (int)overlap.Value.GetTimeSpan().TotalMinutes;
        }

        /// <summary>The smallest period that holds both; an empty period gives the other.</summary>
        public Zeitraum Expand(Zeitraum other)
        {
            if (IsEmpty)
                return other;
            if (other.IsEmpty)
                return this;
            return new Zeitraum(Start < other.Start ? Start : other.Start, End > other.End ? End : other.End);
        }

        /// <summary>The period cut at midnights into one part per calendar day.</summary>
        public IEnumerable<Zeitraum> SplitByDay()
        {
            DateTime start = Start;
            while (start.Date < End.Date)
            {
                DateTime midnight = start.Date.AddDays(1);
                yield return new Zeitraum(start, midnight);
                start = midnight;
            }
            if (start < End || Start == End)
                yield return new Zeitraum(start, End);
        }

        /// <summary>The times of day on the date; an end not after the start lies on the next day.</summary>
        public Zeitraum(DateTime date, TimeSpan start, TimeSpan end) : this(date.Date.Add(start), end > start ? date.Date.Add(end) : date.Date.AddDays(1).Add(end))
        {
        }

        /// <summary>The time both periods share (zero when none).</summary>
        public TimeSpan GetOverlapsTimeSpan(Zeitraum other)
        {
            Zeitraum? overlap = GetOverlappingPeriod(other);
            return overlap == null ? TimeSpan.Zero : overlap.Value.GetTimeSpan();
        }

        /// <summary>The period from start to end; an empty period when the end lies before the start.</summary>
        public static Zeitraum GetPeriodOrDefault(DateTime start, DateTime end)
        {
            return end < start ? new Zeitraum() : new Zeitraum(start, end);
        }
    }
}
