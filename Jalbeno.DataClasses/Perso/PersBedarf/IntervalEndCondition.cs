namespace Jalbeno.DataClasses
{
    /// <summary>When an interval task stops repeating: never, after a count, or at a date.</summary>
    public enum IntervalEndCondition
    {
        Never = 0,
        Count = 1,
        DateTime = 2
    }
}
