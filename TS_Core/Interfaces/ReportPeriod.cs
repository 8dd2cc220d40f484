using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>
    /// The period a report is made for: whole months (PeriodMonth), a year, or any period of days.
    /// </summary>
    public class ReportPeriod
    {
        public ReportPeriod(Zeitraum period)
        {
            Period = period;
        }

        public ReportPeriod(PeriodMonth periodMonth)
        {
            PeriodMonth = periodMonth;
            Period = new Zeitraum(periodMonth.Start.FirstDay, periodMonth.End.LastDay);
        }

        public ReportPeriod(YearMonth month) : this(new PeriodMonth(month, month))
        {
        }

        /// <summary>The calendar year.</summary>
        public ReportPeriod(int year) : this(new PeriodMonth(new YearMonth(year, 1), new YearMonth(year, 12)))
        {
        }

        /// <summary>The days of the period.</summary>
        public Zeitraum Period { get; private set; }

        /// <summary>The months; empty when the period is not made of whole months.</summary>
        public PeriodMonth PeriodMonth { get; private set; }

        public bool IsPeriodMonth
        {
            get { return !PeriodMonth.IsEmpty; }
        }

        public override string ToString()
        {
            if (IsPeriodMonth && PeriodMonth.Start.Equals(PeriodMonth.End))
                return PeriodMonth.Start.ToString();
            return Period.ToString();
        }
    }
}
