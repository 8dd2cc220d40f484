using System;

namespace Jalbeno.Framework.Tools
{
    public partial struct YearMonth : IComparable<YearMonth>
    {
        /// <summary>No month (the default).</summary>
        public bool IsEmpty
        {
            get { return Year == 0 && Month == 0; }
        }

        /// <summary>The month ends a quarter (March, June, September, December).</summary>
        public bool IsEndOfQuartal
        {
            get { return Month % 3 == 0; }
        }

        /// <summary>The first day of the month; with fullWeek the Monday of its first week (the week of the 1st).</summary>
        public DateTime GetFirstDate(bool fullWeek = false)
        {
            return fullWeek ? FirstDay.GetLastWeekday(DayOfWeek.Monday) : FirstDay;
        }

        /// <summary>The last day of the month; with fullWeek the Sunday before the first week of the next month.</summary>
        public DateTime GetLastDate(bool fullWeek = false)
        {
            return fullWeek ? AddMonths(1).GetFirstDate(true).AddDays(-1) : LastDay;
        }

        /// <summary>The days of the month, or of its weeks (fullWeek): the weeks that start in it, the first of which may start in the month before.</summary>
        public Zeitraum GetZeitraum(bool fullWeek = false)
        {
            return new Zeitraum(GetFirstDate(fullWeek), GetLastDate(fullWeek));
        }

        public int CompareTo(YearMonth other)
        {
            return (Year * 12 + Month).CompareTo(other.Year * 12 + other.Month);
        }

        public static bool operator ==(YearMonth left, YearMonth right)
        {
            return left.Year == right.Year && left.Month == right.Month;
        }

        public static bool operator !=(YearMonth left, YearMonth right)
        {
            return !(left == right);
        }

        public static bool operator <(YearMonth left, YearMonth right)
        {
            return left.CompareTo(right) < 0;
        }

        public static bool operator >(YearMonth left, YearMonth right)
        {
            return left.CompareTo(right) > 0;
        }



        public override bool Equals(object obj)
        {
            return obj is YearMonth && this == (YearMonth)obj;
        }

        public override int GetHashCode()
        {
            return Year * 12 + Month;
        }

        /// <summary>The month as year * 100 + month (e.g. 202405).</summary>
        public int Value
        {
            get { return Year * 100 + Month; }
        }

        public int DaysInMonth()
        {
            return DateTime.DaysInMonth(Year, Month);
        }

        /// <summary>The abbreviated name of the month in the current culture.</summary>
        public string GetMonthShortName()
        {
            return System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(Month).TrimEnd('.');
        }
    }
}
