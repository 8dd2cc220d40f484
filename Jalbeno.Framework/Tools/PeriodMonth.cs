using System;
using System.Collections.Generic;

namespace Jalbeno.Framework.Tools
{
    /// <summary>The months from Start to End, both included (the default has neither).</summary>
    public partial struct PeriodMonth
    {
        public PeriodMonth(YearMonth start, YearMonth end) : this()
        {
            Start = start;
            End = end;
        }

        /// <summary>The months of the period of days (from the month of its start to the month of its end).</summary>
        public PeriodMonth(Zeitraum period) : this(new YearMonth(period.Start), new YearMonth(period.End))
        {
        }

        /// <summary>The given number of months from start on.</summary>
        public PeriodMonth(YearMonth start, int monthCount) : this(start, start.AddMonths(monthCount - 1))
        {
        }

        public YearMonth Start { get; set; }

        public YearMonth End { get; set; }

        public bool IsEmpty
        {
            get { return Start.IsEmpty && End.IsEmpty; }
        }

        /// <summary>The number of months, e.g. 12 from January to December.</summary>
        public int MonthCount
        {
            get { return (End.Year - Start.Year) * 12 + End.Month - Start.Month + 1; }
        }

        public int GetTotalMonth()
        {
            return MonthCount;
        }

        public YearMonth[] GetYearMonthList()
        {
            List<YearMonth> months = new List<YearMonth>();
            for (YearMonth month = Start; month <= End; month = month.AddMonths(1))
                months.Add(month);
            return months.ToArray();
        }

        /// <summary>The months from Start to End.</summary>
        public IList<YearMonth> GetMonthList()
        {
            return GetYearMonthList();
        }

        /// <summary>The days of the months, or of their weeks (fullWeek).</summary>
        public Zeitraum GetPeriod(bool fullWeek = false)
        {
            return new Zeitraum(Start.GetFirstDate(fullWeek), End.GetLastDate(fullWeek));
        }

        public bool ContainsDate(DateTime date, bool fullWeek = false)
        {
            return !IsEmpty && GetPeriod(fullWeek).ContainsDate(date);
        }

        /// <summary>
        /// The months in the format: "shortdot" gives "01.2026" or "01.2026-03.2026"; another format is
        /// applied to the first and the last day ("d" gives "01.01.2026 - 31.03.2026").
        /// </summary>
        public string ToString(string format)
        {
            if (string.IsNullOrEmpty(format))
                return ToString();
            if (format == "shortdot")
                return Start == End ? Start.FirstDay.ToString("MM.yyyy") : Start.FirstDay.ToString("MM.yyyy") + "-" + End.FirstDay.ToString("MM.yyyy");
            return Start.FirstDay.ToString(format) + " - " + End.LastDay.ToString(format);
        }

        public override string ToString()
        {
            return Start == End ? Start.ToString() : Start + " - " + End;
        }
    }
}
