using System.Collections.Generic;

namespace Jalbeno.Framework.Tools
{
    /// <summary>The months from a first to a last month (both included).</summary>
    public class PeriodMonth
    {
        public PeriodMonth(YearMonth start, YearMonth end)
        {
            Start = start;
            End = end;
        }

        public YearMonth Start { get; private set; }
        public YearMonth End { get; private set; }

        public IEnumerable<YearMonth> Months
        {
            get
            {
                for (YearMonth m = Start; m.CompareTo(End) <= 0; m = m.AddMonths(1))
                    yield return m;
            }
        }
    }
}
