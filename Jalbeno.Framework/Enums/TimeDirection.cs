namespace Jalbeno.Framework.Enums
{
    /// <summary>Whether a point in time lies before or after today.</summary>
    public enum TimeDirection
    {
        Past,
        Future
    }
}
