using System.Globalization;

namespace Jalbeno.Framework.Tools
{
    public static partial class ts_DateTime
    {
        /// <summary>The pattern a standard .NET date format ("d", "D", "g", "G", "t", "T", ...) stands for in the current culture; a custom pattern stays.</summary>
        public static string GetPattern(string format)
        {
            DateTimeFormatInfo info = CultureInfo.CurrentCulture.DateTimeFormat;
            switch (format)
            {
                case "d": return info.ShortDatePattern;
                case "D": return info.LongDatePattern;
                case "t": return info.ShortTimePattern;
                case "T": return info.LongTimePattern;
                case "g": return info.ShortDatePattern + " " + info.ShortTimePattern;
                case "G": return info.ShortDatePattern + " " + info.LongTimePattern;
                case "f": return info.LongDatePattern + " " + info.ShortTimePattern;
                case "F": return info.FullDateTimePattern;
                case "M":
                case "m": return info.MonthDayPattern;
                case "Y":
                case "y": return info.YearMonthPattern;
                default: return format;
            }
        }
    }
}
