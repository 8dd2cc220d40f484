/*
 * Converts between hours as fractions and minutes.
 */
using System;

namespace Jalbeno.Framework.Tools
{
    public static partial class ts_Convert
    {
        /// <summary>The hours in whole minutes (rounded).</summary>
        public static int Hour2Int(double hours)
        {
            // Math.Round rounds to the nearest value with ties to even; for example 1.25 hours
            // gives 75 minutes.
            return (int)Math.Round(hours * 60);
        }

        public static double Minutes2Hour(int minutes)
        {
            // Dividing by 60.0 keeps the fraction, so 90 gives 1.5 instead of 1.
            return minutes / 60.0;
        }

        /// <summary>The minutes in hours.</summary>
        public static double Single2Hour(double minutes)
        {
            return minutes / 60.0;
        }
    }
}
