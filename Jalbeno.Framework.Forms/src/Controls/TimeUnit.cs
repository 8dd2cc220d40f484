namespace Jalbeno.Framework.Forms.Controls
{
    /// <summary>The unit a point in time is counted in.</summary>
    public enum TimeUnit
    {
        Day,
        Week,
        Month
    }
}
