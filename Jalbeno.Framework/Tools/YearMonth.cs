using System;
using System.Globalization;

namespace Jalbeno.Framework.Tools
{
    /// <summary>A month of a year.</summary>
    public partial struct YearMonth
    {
        private readonly int m_year;
        private readonly int m_month;

        public YearMonth(int year, int month)
        {
            m_year = year;
            m_month = month;
        }

        public YearMonth(DateTime date) : this(date.Year, date.Month)
        {
        }

        public int Year
        {
            get { return m_year; }
        }

        public int Month
        {
            get { return m_month; }
        }

        public DateTime FirstDay
        {
            get { return new DateTime(m_year, m_month, 1); }
        }

        public DateTime LastDay
        {
            get { return FirstDay.AddMonths(1).AddDays(-1); }
        }

        public YearMonth AddMonths(int months)
        {
            return new YearMonth(FirstDay.AddMonths(months));
        }

        /// <summary>The month's name in the current culture, e.g. "September".</summary>
        /// <summary>The name of the month in the current culture, abbreviated when asked ("Jan").</summary>
        public string GetMonthName(bool abbreviated)
        {
            return abbreviated ? CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(m_month) : GetMonthName();
        }

        public string GetMonthName()
        {
            return CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(m_month);
        }

        /// <summary>The first day of the month in the date format; the month name and year without a format.</summary>
        public string ToString(string format)
        {
            return string.IsNullOrEmpty(format) ? ToString() : FirstDay.ToString(format);
        }

        public override string ToString()
        {
            return m_month == 0 ? string.Empty : GetMonthName() + " " + m_year;
        }

        public static bool operator <=(YearMonth left, YearMonth right)
        {
            return left.m_year * 100 + left.m_month <= right.m_year * 100 + right.m_month;
        }

        public static bool operator >=(YearMonth left, YearMonth right)
        {
            return left.m_year * 100 + left.m_month >= right.m_year * 100 + right.m_month;
        }
    }
}
