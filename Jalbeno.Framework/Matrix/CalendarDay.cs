using System;
using System.Collections.Generic;

namespace Jalbeno.Framework.Matrix
{
    /// <summary>One day of a calendar matrix: its date, colors and appointments (null when none).</summary>
    public class CalendarDay
    {
        public CalendarDay(DateTime date)
        {
            Date = date;
        }

        public DateTime Date { get; private set; }

        /// <summary>Color of the date area at the left of the day.</summary>
        public BackAndForeColor DayColorsDate { get; set; }

        /// <summary>Color of the area the appointments are written in.</summary>
        public BackAndForeColor DayColorsDataArea { get; set; }

        public IList<IAppointment> Apps { get; set; }
    }
}
