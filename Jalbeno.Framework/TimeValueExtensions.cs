using System;
using System.Globalization;

namespace Jalbeno
{
    /// <summary>Times of work as numbers: minutes, hours and their text "h:mm".</summary>
    public static class TimeValueExtensions
    {
        /// <summary>The minutes as "h:mm" (negative with a leading minus).</summary>
        public static string ToHourString(this int minutes)
        {
            int abs = Math.Abs(minutes);
            return (minutes < 0 ? "-" : string.Empty) + (abs / 60).ToString(CultureInfo.InvariantCulture) + ":" + (abs % 60).ToString("00", CultureInfo.InvariantCulture);
        }

        /// <summary>The hours as "h:mm".</summary>
        public static string ToHourString(this double hours)
        {
            return hours.Hour2Int().ToHourString();
        }

        /// <summary>The minutes in hours.</summary>
        public static double ToHour(this double minutes)
        {
            return minutes / 60;
        }

        /// <summary>The hours in whole minutes (rounded).</summary>
        public static int Hour2Int(this double hours)
        {
            return (int)Math.Round(hours * 60);
        }

        /// <summary>The number converted to T (rounded for integral types).</summary>
        public static T ConvertTo<T>(this double value)
        {
            return (T)Convert.ChangeType(typeof(T) == typeof(double) || typeof(T) == typeof(float) ? value : Math.Round(value), typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>A time of day given as hours (7.5 is 07:30; 25 is 01:00 of the next day) on the date.</summary>
        public static DateTime Single2DateTime(this float hours, DateTime date)
        {
            return date.Date.AddMinutes(Math.Round(hours * 60));
        }

        /// <summary>Adds a line to the text (a line break between when the text is not empty).</summary>
        public static string AddLine(this string text, string line)
        {
            return string.IsNullOrEmpty(text) ? line : text + Environment.NewLine + line;
        }
    }
}
