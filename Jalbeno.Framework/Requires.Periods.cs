using System;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework
{
    public static partial class Requires
    {
        /// <summary>The period must lie within ts_DateTime.BaseDatePeriod (the dates the program works with) and must not end before it starts.</summary>
        public static void IsInRangeOfBaseDatePeriod(Zeitraum period, string parameterName)
        {
            if (period.Start < ts_DateTime.BaseDatePeriod.Start || period.End.Date > ts_DateTime.BaseDatePeriod.End || period.End < period.Start)
                throw new ArgumentOutOfRangeException(parameterName, period, "The period must lie within the base date period.");
        }
    }
}
