namespace Jalbeno.Framework.Tools
{
    /// <summary>Whether a time value counts hours (a decimal number) or minutes.</summary>
    public enum HoursOrMinutes
    {
        Hours,
        Minutes
    }
}
