// Stand-in for Infragistics.Win.UltraWinSchedule.UltraCalendarLook (Infragistics): the
// appearances the month views draw with: of months and their headers, of days (one date, one
// day of every year, alternate months), of the weekday header and of appointments, and named
// appearances to share between them.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinSchedule
{
    public class UltraCalendarLook : Component
    {
        private readonly Dictionary<DateTime, DayLook> m_dayLooks = new Dictionary<DateTime, DayLook>();

        public UltraCalendarLook()
        {
            Appearances = new AppearancesCollection();
            DaysOfYearLook = new DaysOfYearLook();
            MonthAppearance = new Appearance();
            MonthHeaderAppearance = new Appearance();
            AppointmentAppearance = new Appearance();
            HolidayAppearance = new Appearance();
            MonthDayAppearance = new Appearance();
            AlternateMonthDayAppearance = new Appearance();
            DayOfWeekHeaderAppearance = new Appearance();
        }

        public UltraCalendarLook(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public ViewStyle ViewStyle { get; set; }

        public AppearancesCollection Appearances { get; private set; }

        public DaysOfYearLook DaysOfYearLook { get; private set; }

        public Appearance MonthAppearance { get; set; }

        public Appearance MonthHeaderAppearance { get; set; }

        public Appearance AppointmentAppearance { get; set; }

        public Appearance HolidayAppearance { get; set; }

        public Appearance MonthDayAppearance { get; private set; }

        public Appearance AlternateMonthDayAppearance { get; private set; }

        public Appearance DayOfWeekHeaderAppearance { get; private set; }

        /// <summary>The look of the day of the date, created on first use.</summary>
        public DayLook GetDayLook(DateTime date, bool create)
        {
            DayLook look;
            if (!m_dayLooks.TryGetValue(date.Date, out look) && create)
            {
                look = new DayLook();
                m_dayLooks.Add(date.Date, look);
            }
            return look;
        }

        /// <summary>The appearances that apply to a day, the most general first: month day, the day of the year, the date.</summary>
        internal IEnumerable<Appearance> DayAppearances(DateTime date, bool alternateMonth)
        {
            yield return alternateMonth ? AlternateMonthDayAppearance : MonthDayAppearance;
            Appearance yearDay = DaysOfYearLook.AppearanceOf(date.Month, date.Day);
            if (yearDay != null)
                yield return yearDay;
            DayLook look;
            if (m_dayLooks.TryGetValue(date.Date, out look) && look.Appearance != null)
                yield return look.Appearance;
        }
    }
}
