using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Jalbeno.Framework.Tools
{
    public static partial class ts_DateTime
    {
        private static readonly Regex s_timeRange = new Regex(@"(?<start>\b\d{1,2}[:.]\d{2})?\s*(-\s*(?<end>\d{1,2}[:.]\d{2}))?");

        /// <summary>
        /// The last time range a text (a cell of a plan) holds, written "10:00-12:00", "10:00" or "-12:00",
        /// as times on the base date 1 January 1900; a missing start or end is null (both when the text
        /// holds no time).
        /// </summary>
        public static OperationResult<Tuple<DateTime?, DateTime?>> GetLastStartAndEnd(string text)
        {
            Match last = s_timeRange.Matches(text ?? string.Empty).Cast<Match>().LastOrDefault(m => m.Groups["start"].Success || m.Groups["end"].Success);
            return new OperationResult<Tuple<DateTime?, DateTime?>>(Tuple.Create(last == null ? null : ParseTime(last.Groups["start"]), last == null ? null : ParseTime(last.Groups["end"])));
        }

        private static DateTime? ParseTime(Group time)
        {
            if (!time.Success)
                return null;
            string[] parts = time.Value.Split(':', '.');
            return BaseDatePeriod.Start.AddHours(int.Parse(parts[0], CultureInfo.InvariantCulture)).AddMinutes(int.Parse(parts[1], CultureInfo.InvariantCulture));
        }
    }
}
