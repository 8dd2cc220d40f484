namespace Jalbeno.Framework.Tools
{
    public partial struct YearMonth
    {
        /// <summary>The months from the other month to this one (negative when this one is earlier).</summary>
        public int GetMonthDifference(YearMonth other)
        {
            return (Year - other.Year) * 12 + Month - other.Month;
        }
    }
}
