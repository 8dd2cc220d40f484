using System;
using System.Globalization;
using Jalbeno.Framework.Tools;

namespace Jalbeno
{
    /// <summary>Months and calendar weeks of a date.</summary>
    public static class DateTimeMonthExtensions
    {
        public static DateTime GetFirstDayInMonth(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1);
        }

        public static DateTime GetLastDayInMonth(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));
        }

        /// <summary>The last Sunday of the date's month.</summary>
        public static DateTime GetLastSundayInMonth(this DateTime date)
        {
            return date.GetLastDayInMonth().GetLastWeekday(DayOfWeek.Sunday);
        }

        /// <summary>The calendar week with its year, e.g. "2024/05".</summary>
        public static string GetYearAndKWFromDate(this DateTime date)
        {
            return DateTimeExtensions.GetYearFromDateByKW(date).ToString(CultureInfo.InvariantCulture) + "/" + date.GetKWfromDate().ToString("00", CultureInfo.InvariantCulture);
        }
    }
}
