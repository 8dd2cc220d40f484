using System;
using System.Globalization;

namespace Jalbeno.Framework.Tools
{
    /// <summary>Date helpers: calendar weeks (KW) after ISO 8601, month ends, the range of dates the program works with.</summary>
    public static partial class ts_DateTime
    {
        /// <summary>The dates the pickers accept: 1 January 1900 to 31 December 2099.</summary>
        public static readonly Zeitraum BaseDatePeriod = new Zeitraum(new DateTime(1900, 1, 1), new DateTime(2099, 12, 31));

        /// <summary>The ISO 8601 week of the date: weeks start on Monday, week 1 holds the year's first Thursday.</summary>
        public static int GetKWfromDate(DateTime date)
        {
            // The Thursday of the date's week decides the year the week belongs to.
            DateTime thursday = date.Date.AddDays(3 - ((int)date.DayOfWeek + 6) % 7);
            return (thursday.DayOfYear - 1) / 7 + 1;
        }

        /// <summary>52 or 53: the number of ISO weeks of the year (the week of 28 December is the last).</summary>
        public static int GetKWCount(int year)
        {
            return GetKWfromDate(new DateTime(year, 12, 28));
        }

        /// <summary>The Monday of ISO week kw of the year.</summary>
        public static DateTime GetKWMonday(int year, int kw)
        {
            // 4 January always lies in week 1.
            DateTime jan4 = new DateTime(year, 1, 4);
            DateTime mondayWeek1 = jan4.AddDays(-(((int)jan4.DayOfWeek + 6) % 7));
            return mondayWeek1.AddDays((kw - 1) * 7);
        }

        /// <summary>The last day of the month.</summary>
        public static DateTime GetLastDayInMonth(int year, int month)
        {
            return new DateTime(year, month, DateTime.DaysInMonth(year, month));
        }

        /// <summary>
        /// The times of the appointment written before its text: "10:00 ", "-12:00 " or
        /// "10:00-12:00 " for ShowTimes Start, End or both; empty for None.
        /// </summary>
        public static string GetTimes(IAppointment appointment, ShowTimes showTimes)
        {
            bool start = (showTimes & ShowTimes.Start) != 0;
            bool end = (showTimes & ShowTimes.End) != 0;
            if (!start && !end)
                return string.Empty;
            return (start ? appointment.Start.ToString("t", CultureInfo.CurrentCulture) : string.Empty)
                + (end ? "-" + appointment.End.ToString("t", CultureInfo.CurrentCulture) : string.Empty) + " ";
        }

        /// <summary>
        /// The period written as "HH:MM-HH:MM", on the base date 1 January 1900; an end not after
        /// the start lies on the next day (e.g. "22:00-06:00").
        /// </summary>
        public static Zeitraum GetTimes(string times)
        {
            string[] parts = times.Split('-');
            DateTime start = BaseDatePeriod.Start + TimeSpan.ParseExact(parts[0].Trim(), @"hh\:mm", CultureInfo.InvariantCulture);
            DateTime end = BaseDatePeriod.Start + TimeSpan.ParseExact(parts[1].Trim(), @"hh\:mm", CultureInfo.InvariantCulture);
            if (end <= start)
                end = end.AddDays(1);
            return new Zeitraum(start, end);
        }
    }
}
