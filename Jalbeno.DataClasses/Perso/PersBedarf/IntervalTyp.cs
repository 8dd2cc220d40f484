namespace Jalbeno.DataClasses
{
    /// <summary>The unit an interval task repeats in.</summary>
    public enum IntervalTyp
    {
        EveryDay = 0,
        EveryWeek = 1,
        EveryMonth = 2,
        EveryYear = 3
    }
}
