using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Matrix
{
    /// <summary>A calendar of months side by side, each day holding its colors and appointments.</summary>
    public class CalendarMatrix
    {
        public CalendarMatrix(PeriodMonth months)
        {
            Matrix = new DayMatrix(months);
        }

        public DayMatrix Matrix { get; private set; }

        /// <summary>Colors every day with the two color functions and enters the appointments.</summary>
        public void MakeMatrix(IEnumerable<IAppointment> appointments, Func<DateTime, BackAndForeColor> dayColorDate,
            Func<DateTime, BackAndForeColor> dayColorDataArea)
        {
            foreach (CalendarDay day in Days())
            {
                day.Apps = null;
                day.DayColorsDate = dayColorDate(day.Date);
                day.DayColorsDataArea = dayColorDataArea(day.Date);
            }
            if (appointments != null)
                SetAppointmentinCell(appointments.ToList());
        }

        /// <summary>
        /// Enters each appointment into every day it touches. The end is exclusive: an appointment
        /// ending at midnight does not reach into that day, one without length stays on its start day.
        /// </summary>
        public void SetAppointmentinCell(IList<IAppointment> appointments)
        {
            if (appointments == null)
                return;
            foreach (IAppointment app in appointments)
            {
                DateTime last = app.End > app.Start ? app.End.AddTicks(-1).Date : app.Start.Date;
                for (DateTime date = app.Start.Date; date <= last; date = date.AddDays(1))
                {
                    CalendarDay day = GetDay(date);
                    if (day == null)
                        continue;
                    if (day.Apps == null)
                        day.Apps = new List<IAppointment>();
                    day.Apps.Add(app);
                }
            }
        }

        /// <summary>
        /// The number of appointments in the month, each counted once: all of them, or for Casts
        /// only those drawn as text (not as bars, see IBlockFormat); empty for None.
        /// </summary>
        public string GetMonthCountAndSubtotal(CountAppointments count, YearMonth month)
        {
            if (count == CountAppointments.None)
                return string.Empty;
            var apps = new HashSet<string>();
            foreach (CalendarDay day in Days().Where(d => d.Date.Year == month.Year && d.Date.Month == month.Month && d.Apps != null))
                foreach (IAppointment app in day.Apps)
                    if (count == CountAppointments.All || !(app is IBlockFormat))
                        apps.Add(app.Key);
            return apps.Count.ToString();
        }

        private CalendarDay GetDay(DateTime date)
        {
            for (int j = 0; j < Matrix.NumColumns; j++)
            {
                YearMonth ym = Matrix.GetColumnKeyByIndex(j);
                if (ym.Year == date.Year && ym.Month == date.Month)
                    return Matrix.GetDataByIndex(date.Day - 1, j);
            }
            return null;
        }

        private IEnumerable<CalendarDay> Days()
        {
            for (int j = 0; j < Matrix.NumColumns; j++)
                for (int i = 0; i < 31; i++)
                {
                    CalendarDay day = Matrix.GetDataByIndex(i, j);
                    if (day != null)
                        yield return day;
                }
        }
    }
}
