using System;

namespace Jalbeno.Framework.Tools
{
    /// <summary>Calendar-week helpers on dates.</summary>
    public static class DateTimeExtensions
    {
        /// <summary>The calendar week (KW) after ISO 8601: weeks start on Monday, week 1 holds the first Thursday.</summary>
        public static int GetKWfromDate(DateTime date)
        {
            return ts_DateTime.GetKWfromDate(date);
        }
    }
}
