namespace Jalbeno.Framework.Tools
{
    /// <summary>How periods are compared at their ends.</summary>
    public enum PeriodComparisonType
    {
        /// <summary>Periods that touch at an end count as overlapping.</summary>
        IncludeOutside = 0,
        IntervalOverlapping = IncludeOutside,

        /// <summary>Periods that only touch at an end do not overlap.</summary>
        ExcludeOutside = 1,
        StrictlyInside = ExcludeOutside,

        Overlaps = IncludeOutside,

        WithoutEnd = ExcludeOutside,

        /// <summary>The times count: periods overlap when each starts before the other ends.</summary>
        End = 2
    }
}
