using System;
using System.Globalization;

namespace Jalbeno.Framework.Tools
{
    /// <summary>A month of a year.</summary>
    public class YearMonth : IComparable<YearMonth>
    {
        public YearMonth(int year, int month)
        {
            var first = new DateTime(year, month, 1);
            Year = first.Year;
            Month = first.Month;
        }

        public YearMonth(DateTime date) : this(date.Year, date.Month)
        {
        }

        public int Year { get; private set; }
        public int Month { get; private set; }

        public DateTime FirstDay
        {
            get { return new DateTime(Year, Month, 1); }
        }

        public DateTime LastDay
        {
            get { return FirstDay.AddMonths(1).AddDays(-1); }
        }

        public YearMonth AddMonths(int months)
        {
            return new YearMonth(FirstDay.AddMonths(months));
        }

        /// <summary>The month's name in the current culture.</summary>
        public string GetMonthName()
        {
            return CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(Month);
        }

        public int CompareTo(YearMonth other)
        {
            return (Year * 12 + Month).CompareTo(other.Year * 12 + other.Month);
        }

        public override bool Equals(object obj)
        {
            var other = obj as YearMonth;
            return other != null && other.Year == Year && other.Month == Month;
        }

        public override int GetHashCode()
        {
            return Year * 12 + Month;
        }

        public override string ToString()
        {
            return FirstDay.ToString("MMMM yyyy", CultureInfo.CurrentCulture);
        }
    }
}
