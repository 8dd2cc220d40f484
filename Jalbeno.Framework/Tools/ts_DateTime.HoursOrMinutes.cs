using System;
using System.Globalization;

namespace Jalbeno.Framework.Tools
{
    public static partial class ts_DateTime
    {
        /// <summary>
        /// A number of hours (1.5) or of minutes (90) written as time text ("1:30"); a negative value
        /// gets a leading minus ("-0:45").
        /// </summary>
        public static string ConvertHoursOrMinutesValueToTimeString(object value, HoursOrMinutes hoursOrMinutes)
        {
            double number = Convert.ToDouble(value, CultureInfo.CurrentCulture);
            long minutes = (long)Math.Round(hoursOrMinutes == HoursOrMinutes.Hours ? number * 60 : number);
            long absolute = Math.Abs(minutes);
            return (minutes < 0 ? "-" : string.Empty) + absolute / 60 + ":" + (absolute % 60).ToString("00", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Time text ("1:30", "-0:45", or whole hours "2") as hours (decimal 1.5) or minutes (int 90).
        /// </summary>
        public static object ConvertTimeStringToHoursOrMinutesValue(object value, HoursOrMinutes hoursOrMinutes)
        {
            string text = value.ToString().Trim();
            string[] parts = text.TrimStart('-').Split(':');
            int minutes = int.Parse(parts[0], CultureInfo.CurrentCulture) * 60 + (parts.Length > 1 ? int.Parse(parts[1], CultureInfo.CurrentCulture) : 0);
            if (text.StartsWith("-", StringComparison.Ordinal))
            {
                minutes = -minutes;
            }
            return hoursOrMinutes == HoursOrMinutes.Hours ? (object)(minutes / 60m) : minutes;
        }
    }
}
