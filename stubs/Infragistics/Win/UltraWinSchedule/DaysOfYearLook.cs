// Stand-in for Infragistics.Win.UltraWinSchedule.DaysOfYearLook (Infragistics): appearances of
// days that recur every year (such as a birthday), by month and day.
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinSchedule
{
    public class DaysOfYearLook
    {
        private readonly Dictionary<int, DayLook> m_looks = new Dictionary<int, DayLook>();

        internal DaysOfYearLook()
        {
        }

        public DayLook this[int month, int day]
        {
            get
            {
                DayLook look;
                if (!m_looks.TryGetValue(month * 100 + day, out look))
                {
                    look = new DayLook();
                    m_looks.Add(month * 100 + day, look);
                }
                return look;
            }
        }

        /// <summary>Drops the appearances of all days.</summary>
        public void Reset()
        {
            m_looks.Clear();
        }

        internal Appearance AppearanceOf(int month, int day)
        {
            DayLook look;
            return m_looks.TryGetValue(month * 100 + day, out look) ? look.Appearance : null;
        }
    }
}
