namespace Jalbeno.Framework.Tools
{
    /// <summary>The months from Start to End, both included.</summary>
    public class PeriodMonth
    {
        public PeriodMonth(YearMonth start, YearMonth end)
        {
            Start = start;
            End = end;
        }

        /// <summary>The given number of months from start on.</summary>
        public PeriodMonth(YearMonth start, int monthCount)
            : this(start, start.AddMonths(monthCount - 1))
        {
        }

        public YearMonth Start { get; private set; }

        public YearMonth End { get; private set; }

        /// <summary>The number of months, e.g. 12 from January to December.</summary>
        public int MonthCount
        {
            get { return (End.Year - Start.Year) * 12 + End.Month - Start.Month + 1; }
        }

        /// <summary>E.g. "January 2024 - December 2024".</summary>
        public override string ToString()
        {
            return Start + " - " + End;
        }
    }
}
