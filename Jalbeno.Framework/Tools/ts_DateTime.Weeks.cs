using System;

namespace Jalbeno.Framework.Tools
{
    public static partial class ts_DateTime
    {
        /// <summary>The last day of the weekday on or before the date.</summary>
        public static DateTime GetLastWeekday(DateTime date, DayOfWeek dayOfWeek)
        {
            return date.GetLastWeekday(dayOfWeek);
        }

        /// <summary>The Monday of the date's week.</summary>
        public static DateTime GetFirstDayOfWeek(DateTime date)
        {
            return date.GetLastWeekday(DayOfWeek.Monday);
        }

        /// <summary>The age in whole years on asOfDate of someone born (or employed) on birthDate.</summary>
        public static int CalculateAge(DateTime asOfDate, DateTime birthDate)
        {
            int age = asOfDate.Year - birthDate.Year;
            if (asOfDate.Date < birthDate.Date.AddYears(age))
                age--;
            return age;
        }
    }
}
