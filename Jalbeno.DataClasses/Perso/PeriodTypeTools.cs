using System;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Periods of several months or weeks that repeat from a fixed start.</summary>
    public static class PeriodTypeTools
    {
        /// <summary>The block of monthCount months, aligned to startMonth, that holds the month (in days, or weeks with fullWeek).</summary>
        public static Zeitraum GetFixStartPeriodForMonth(YearMonth month, YearMonth startMonth, int monthCount, bool fullWeek)
        {
            monthCount = Math.Max(monthCount, 1);
            int distance = (month.Year * 12 + month.Month) - (startMonth.Year * 12 + startMonth.Month);
            int block = (int)Math.Floor(distance / (double)monthCount);
            YearMonth first = startMonth.AddMonths(block * monthCount);
            return new PeriodMonth(first, first.AddMonths(monthCount - 1)).GetPeriod(fullWeek);
        }

        /// <summary>The block of periodCount weeks, counted from the Monday of the first week of startMonth, that holds the date.</summary>
        public static Zeitraum GetFixStartPeriodForWeek(DateTime date, YearMonth startMonth, int periodCount)
        {
            periodCount = Math.Max(periodCount, 1);
            DateTime start = startMonth.GetFirstDate(true);
            int weeks = (int)Math.Floor((date.Date - start).Days / 7.0);
            int block = (int)Math.Floor(weeks / (double)periodCount);
            DateTime first = start.AddDays(block * periodCount * 7);
            return new Zeitraum(first, first.AddDays(periodCount * 7 - 1));
        }
    }
}
