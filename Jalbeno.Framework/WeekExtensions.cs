using System;

namespace Jalbeno.Framework
{
    /// <summary>Week arithmetic on dates.</summary>
    public static class WeekExtensions
    {
        /// <summary>The date the given number of weeks later (earlier for a negative number).</summary>
        public static DateTime AddWeeks(this DateTime date, int weeks)
        {
            return date.AddDays(weeks * 7);
        }
    }
}
