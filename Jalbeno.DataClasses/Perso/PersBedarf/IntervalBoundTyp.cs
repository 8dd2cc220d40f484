namespace Jalbeno.DataClasses
{
    /// <summary>What the repetitions of an interval task count from: its planned start, or the last task planned from it.</summary>
    public enum IntervalBoundTyp
    {
        PlanedStart = 0,
        AnchorTask = 1
    }
}
