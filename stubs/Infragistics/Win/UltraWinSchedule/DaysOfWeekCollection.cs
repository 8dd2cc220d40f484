// Stand-in for Infragistics.Win.UltraWinSchedule.DaysOfWeekCollection (Infragistics): the seven
// weekdays of a calendar; adding a day replaces the settings of that weekday.
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinSchedule
{
    public class DaysOfWeekCollection
    {
        private readonly Dictionary<System.DayOfWeek, DayOfWeek> m_days = new Dictionary<System.DayOfWeek, DayOfWeek>();

        internal DaysOfWeekCollection()
        {
            for (var day = System.DayOfWeek.Sunday; day <= System.DayOfWeek.Saturday; day++)
                m_days[day] = new DayOfWeek(day);
        }

        public void Add(DayOfWeek dayOfWeek)
        {
            m_days[dayOfWeek.Day] = dayOfWeek;
        }

        internal DayOfWeek this[System.DayOfWeek day]
        {
            get { return m_days[day]; }
        }
    }
}
