using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.TimeAccountSettings
{
    /// <summary>
    /// Weights the work inside a daily time window (From to To, over midnight when To is not after From)
    /// on some weekdays (all when none are given), on holidays or on other days (CheckHoliday).
    /// </summary>
    public class WorkTimePredicate
    {
        public WorkTimePredicate()
        {
            Days = new List<DayOfWeek>();
            Factor = 1;
        }

        [XmlIgnore]
        public TimeSpan From { get; set; }

        [XmlIgnore]
        public TimeSpan To { get; set; }

        public int FromMinutes
        {
            get { return (int)From.TotalMinutes; }
            set { From = TimeSpan.FromMinutes(value); }
        }

        public int ToMinutes
        {
            get { return (int)To.TotalMinutes; }
            set { To = TimeSpan.FromMinutes(value); }
        }

        public List<DayOfWeek> Days { get; set; }

        /// <summary>The predicate looks at holidays: it matches on holidays (OnHoliday) or on other days only.</summary>
        public bool CheckHoliday { get; set; }

        public bool OnHoliday { get; set; }

        public double Factor { get; set; }

        public bool MatchesHolidayPredicates(DateTime date, IHolidayRepository holidayRepository)
        {
            return holidayRepository.IsHoliday(date.Date) == OnHoliday;
        }

        /// <summary>The weighted hours of the time range (a range within one day) inside the window of its day.</summary>
        public double GetHours(Zeitraum timeRange)
        {
            DateTime day = timeRange.Start.Date;
            if (Days.Count > 0 && !Days.Contains(day.DayOfWeek))
                return 0;
            int minutes = 0;
            if (To > From)
            {
                minutes = timeRange.OverlapsMinutesWith(new Zeitraum(day.Add(From), day.Add(To)));
            }
            else
            {
                minutes = timeRange.OverlapsMinutesWith(new Zeitraum(day, day.Add(To)))
                          + timeRange.OverlapsMinutesWith(new Zeitraum(day.Add(From), day.AddDays(1)));
            }
            return minutes / 60.0 * Factor;
        }
    }
}
