namespace Jalbeno.Framework.Matrix
{
    /// <summary>Which times of an appointment are shown before its text.</summary>
    public enum ShowTimes
    {
        None,
        Start,
        End,
        StartAndEnd
    }
}
