namespace Jalbeno.Framework.Tools
{
    /// <summary>The ways a period is written as text.</summary>
    public enum ts_TimeFormat
    {
        /// <summary>Start and end time of day: "08:00-12:30".</summary>
        HH_MI_SS_DASH_HH_MI_SS,

        /// <summary>The short form, the same as start and end time of day.</summary>
        Short = HH_MI_SS_DASH_HH_MI_SS,
        FVT = HH_MI_SS_DASH_HH_MI_SS,
        ShortTime = HH_MI_SS_DASH_HH_MI_SS
    }
}
