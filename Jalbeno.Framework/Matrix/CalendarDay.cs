using System;
using System.Collections.Generic;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Matrix
{
    /// <summary>A day of a calendar with its appointments and the colors of its date and data area.</summary>
    public class CalendarDay
    {
        public CalendarDay(DateTime date)
        {
            Date = date;
            Apps = new List<IAppointment>();
        }

        public DateTime Date { get; private set; }
        public IList<IAppointment> Apps { get; private set; }
        public BackAndForeColor DayColorsDate { get; set; }
        public BackAndForeColor DayColorsDataArea { get; set; }
    }
}
