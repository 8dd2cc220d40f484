namespace Jalbeno.Framework.Tools
{
    public partial struct PeriodMonth
    {
        /// <summary>Whether the month lies from Start to End.</summary>
        public bool Contains(YearMonth month)
        {
            return month >= Start && month <= End;
        }
    }
}
