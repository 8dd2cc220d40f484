namespace Jalbeno.Framework
{
    /// <summary>Helpers on numbers.</summary>
    public static class NumberExtensions
    {
        /// <summary>The minutes in hours, e.g. 150 gives 2.5.</summary>
        public static decimal MinutesToHour(this int minutes)
        {
            return minutes / 60m;
        }
    }
}
