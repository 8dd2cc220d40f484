using System;

namespace Jalbeno.Framework.Tools
{
    public static class DateTimeExtensions
    {
        /// <summary>The time of day of the date on the day 0001-01-01.</summary>
        public static DateTime Time(this DateTime date)
        {
            return DateTime.MinValue + date.TimeOfDay;
        }
    }
}
