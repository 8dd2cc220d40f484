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
        FullCommon = ExcludeOutside,

        /// <summary>The times count: periods overlap when each starts before the other ends.</summary>
        End = 2,

        /// <summary>A period lies completely between the start and end of the other (times of day included).</summary>
        CompleteBetween = 3
    }
}
