using System;

namespace Jalbeno.Perso.EinsatzPlan
{
    /// <summary>
    /// A time-of-day span, start included and end excluded, so neighbouring bands never both
    /// contain a time.
    /// </summary>
    public class TimePeriod
    {
        /// <summary>
        /// Start of Period
        /// </summary>
        public TimeSpan Start { get; set; }

        /// <summary>
        /// End of Period
        /// </summary>
        public TimeSpan End { get; set; }

        /// <summary>
        /// Determines whether this Time is included in the Period.
        /// </summary>
        public bool Contains(TimeSpan time)
        {
            return (Start <= time && End > time);
        }
    }
}
