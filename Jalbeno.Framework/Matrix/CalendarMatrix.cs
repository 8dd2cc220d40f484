using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Matrix
{
    /// <summary>
    /// A year view: one column per month of the period, 31 rows for the days (days a month lacks
    /// stay null), each day with the appointments that touch it.
    /// </summary>
    public class CalendarMatrix
    {
        public CalendarMatrix(PeriodMonth period)
        {
            Period = period;
            Matrix = new Matrixplan<int, YearMonth, CalendarDay>(Enumerable.Range(1, 31), period.Months);
        }

        public PeriodMonth Period { get; private set; }
        public Matrixplan<int, YearMonth, CalendarDay> Matrix { get; private set; }

        /// <summary>Builds the days of every month with their colors and puts the appointments on the days they cover.</summary>
        public void MakeMatrix(IEnumerable<IAppointment> appointments, Func<DateTime, BackAndForeColor> dateColor, Func<DateTime, BackAndForeColor> dataAreaColor)
        {
            foreach (YearMonth month in Matrix.ColumnKeys)
                for (DateTime date = month.FirstDay; date <= month.LastDay; date = date.AddDays(1))
                    Matrix.SetData(date.Day, month, new CalendarDay(date)
                    {
                        DayColorsDate = dateColor != null ? dateColor(date) : new BackAndForeColor(Color.Empty, Color.Empty),
                        DayColorsDataArea = dataAreaColor != null ? dataAreaColor(date) : new BackAndForeColor(Color.Empty, Color.Empty)
                    });
            foreach (IAppointment app in appointments.OrderBy(a => a.Start))
            {
                // An appointment ending at midnight does not touch the day it ends on.
                DateTime last = app.End > app.Start && app.End.TimeOfDay == TimeSpan.Zero ? app.End.Date.AddDays(-1) : app.End.Date;
                for (DateTime date = app.Start.Date; date <= last; date = date.AddDays(1))
                {
                    CalendarDay day = Matrix.GetData(date.Day, new YearMonth(date));
                    if (day != null)
                        day.Apps.Add(app);
                }
            }
        }

        /// <summary>
        /// The count of the month's appointments and the running total up to that month, as
        /// "count/total" (Casts counts the highlighted ones only).
        /// </summary>
        public string GetMonthCountAndSubtotal(CountAppointments count, YearMonth month)
        {
            int monthCount = 0, total = 0;
            foreach (YearMonth m in Matrix.ColumnKeys.Where(c => c.CompareTo(month) <= 0))
            {
                int n = Matrix.GetColumn(m).Where(d => d != null)
                    .SelectMany(d => d.Apps.Where(a => a.Start.Date == d.Date && (count == CountAppointments.All || a.Highlight))).Count();
                total += n;
                if (m.Equals(month))
                    monthCount = n;
            }
            return monthCount + "/" + total;
        }
    }
}
