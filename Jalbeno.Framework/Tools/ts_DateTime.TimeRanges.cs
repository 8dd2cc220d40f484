using System;
using System.Globalization;

namespace Jalbeno.Framework.Tools
{
    public static partial class ts_DateTime
    {
        /// <summary>A range of times of day written "08:00-12:30"; null when the text is none.</summary>
        public static Tuple<TimeSpan, TimeSpan> ParseTimeRange(string text)
        {
            string[] parts = (text ?? string.Empty).Split('-');
            TimeSpan start, end;
            if (parts.Length != 2 || !TimeSpan.TryParse(parts[0].Trim(), CultureInfo.InvariantCulture, out start) || !TimeSpan.TryParse(parts[1].Trim(), CultureInfo.InvariantCulture, out end))
                return null;
            return Tuple.Create(start, end);
        }

        /// <summary>The time of day of the moment ("HH:mm").</summary>
        /// <summary>The time in the format; empty for no time.</summary>
        public static string TimeFormat(DateTime? time, ts_TimeFormat format)
        {
            return time.HasValue ? TimeFormat(time.Value, format) : string.Empty;
        }

        public static string TimeFormat(DateTime time, ts_TimeFormat format)
        {
            return time.ToString("HH:mm", CultureInfo.CurrentCulture);
        }

        /// <summary>The time of day of the moment in the format (a .NET format string; "HH:mm" when empty).</summary>
        public static string TimeFormat(DateTime time, string format)
        {
            return time.ToString(string.IsNullOrEmpty(format) ? "HH:mm" : format, CultureInfo.CurrentCulture);
        }
    }
}
