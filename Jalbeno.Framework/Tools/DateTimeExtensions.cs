using System;

namespace Jalbeno.Framework.Tools
{
    /// <summary>Calendar-week helpers on dates.</summary>
    public static partial class DateTimeExtensions
    {
        /// <summary>The calendar week (KW) after ISO 8601: weeks start on Monday, week 1 holds the first Thursday.</summary>
        public static int GetKWfromDate(this DateTime date)
        {
            return ts_DateTime.GetKWfromDate(date);
        }

        /// <summary>The month of the date.</summary>
        public static YearMonth GetYearMonth(this DateTime date)
        {
            return new YearMonth(date);
        }

        /// <summary>The name of the month of the date in the current culture, abbreviated when asked ("Jan").</summary>
        public static string GetMonthName(this DateTime date, bool abbreviated)
        {
            var format = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
            return abbreviated ? format.GetAbbreviatedMonthName(date.Month) : format.GetMonthName(date.Month);
        }

        /// <summary>The time of day of the date on the day 0001-01-01.</summary>
        public static DateTime Time(this DateTime date)
        {
            return DateTime.MinValue + date.TimeOfDay;
        }

        /// <summary>The day of the date at the time of day of time.</summary>
        public static DateTime AddTime(this DateTime date, DateTime time)
        {
            return date.Date + time.TimeOfDay;
        }

        /// <summary>The last day of the date's month.</summary>
        public static DateTime GetLastDayInMonth(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));
        }
    }
}
