/*
 * Holds the activity or period columns shown for one day together with their back color; the day
 * is fixed at construction and the column list is exposed for direct modification.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Jalbeno.Chor
{
    public class DayColSet
    {
        private readonly DateTime m_day;
        private readonly IList<ActivityOrPeriodCol> m_cols = new List<ActivityOrPeriodCol>(2);

        public DayColSet(DateTime day)
        {
            m_day = day;
        }

        public DateTime Day
        {
            get { return m_day; }
        }

        public Color BackColor{ get; set;}

        public IList<ActivityOrPeriodCol> Cols
        {
            get { return m_cols; }
        }
    }
}
