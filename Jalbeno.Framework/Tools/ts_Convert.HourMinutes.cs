using System;
using System.Globalization;

namespace Jalbeno.Framework.Tools
{
    public static partial class ts_Convert
    {
        /// <summary>Hours as "h:mm" (negative with a leading minus).</summary>
        public static string DoubleHoursToHourMinuteString(double hours)
        {
            return MinutesToHourMinuteString((int)Math.Round(hours * 60));
        }

        /// <summary>Minutes as "h:mm" (negative with a leading minus).</summary>
        public static string MinutesToHourMinuteString(int minutes)
        {
            return (minutes < 0 ? "-" : string.Empty) + Math.Abs(minutes) / 60 + ":" + (Math.Abs(minutes) % 60).ToString("00");
        }

        public static string Minutes2HourMinutesString(int minutes)
        {
            return MinutesToHourMinuteString(minutes);
        }

        /// <summary>The minutes of a text "h:mm", "hh.mm" or of hours ("1,5"); 0 for an empty or unreadable text.</summary>
        public static int String2Minutes(string text)
        {
            if (string.IsNullOrEmpty(text))
                return 0;
            text = text.Trim();
            bool negative = text.StartsWith("-");
            string[] parts = text.TrimStart('-').Split(':');
            int minutes;
            if (parts.Length == 2)
            {
                int hours, mins;
                minutes = int.TryParse(parts[0], out hours) && int.TryParse(parts[1], out mins) ? hours * 60 + mins : 0;
            }
            else
            {
                double hours;
                minutes = double.TryParse(parts[0], NumberStyles.Number, CultureInfo.CurrentCulture, out hours) ? (int)Math.Round(hours * 60) : 0;
            }
            return negative ? -minutes : minutes;
        }
    }
}
