using System;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>Day-related values of the disposition.</summary>
    public static class DispoTools
    {
        /// <summary>
        /// How far after midnight a day of the disposition reaches: activities and shifts ending before
        /// this time on the next day still belong to the day (6 hours).
        /// </summary>
        public static readonly TimeSpan DayStartOffset = TimeSpan.FromHours(6);
    }
}
