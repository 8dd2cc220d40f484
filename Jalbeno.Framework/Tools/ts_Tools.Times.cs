using System;

namespace Jalbeno.Framework.Tools
{
    public static partial class ts_Tools
    {
        /// <summary>The minutes from start to end; with overMidnight an end before the start lies on the next day.</summary>
        public static int BerechneZeitDifferenz(DateTime start, DateTime end, bool overMidnight)
        {
            if (overMidnight && end < start)
                end = end.AddDays(1);
            return (int)Math.Round((end - start).TotalMinutes);
        }
    }
}
