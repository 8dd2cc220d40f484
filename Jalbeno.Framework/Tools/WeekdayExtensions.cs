using System;

namespace Jalbeno
{
    /// <summary>Weekdays around a date.</summary>
    public static class WeekdayExtensions
    {
        /// <summary>The last day of the weekday on or before the date (e.g. the Monday of its week).</summary>
        public static DateTime GetLastWeekday(this DateTime date, DayOfWeek dayOfWeek)
        {
            return date.Date.AddDays(-(((int)date.DayOfWeek - (int)dayOfWeek + 7) % 7));
        }

        /// <summary>The next day of the weekday on or after the date (e.g. the Sunday of its week).</summary>
        public static DateTime GetNextWeekday(this DateTime date, DayOfWeek dayOfWeek)
        {
            return date.Date.AddDays(((int)dayOfWeek - (int)date.DayOfWeek + 7) % 7);
        }
    }
}
