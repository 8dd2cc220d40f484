using System;

namespace Jalbeno.Framework.Tools
{
    public static partial class DateTimeExtensions
    {
        /// <summary>The year the calendar week of the date belongs to (that of its Thursday).</summary>
        public static int GetYearFromDateByKW(this DateTime date)
        {
            return date.Date.AddDays(3 - ((int)date.DayOfWeek + 6) % 7).Year;
        }
    }
}
