// Stand-in for Infragistics.Win.UltraWinSchedule.UltraCalendarInfo (Infragistics): the data the
// month views share: appointments, the selected days and appointments, the active day, the
// date limits and the weekdays, with the events raised before an appointment is added, removed
// or opened and after the user changed the alternate day selection. LogicalDayOffset moves the
// start of each day (05:00 counts a 02:00 entry to the day before).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Infragistics.Win.UltraWinSchedule
{
    public class UltraCalendarInfo : Component
    {
        private DateTime m_minDate = new DateTime(1900, 1, 1);
        private DateTime m_maxDate = new DateTime(2100, 12, 31);
        private Day m_activeDay;

        public UltraCalendarInfo()
        {
            AllowAllDayEvents = true;
            DaysOfWeek = new DaysOfWeekCollection();
            DataBindingsForAppointments = new DataBindingsForAppointments();
            Appointments = new AppointmentsCollection(this);
            SelectedAppointments = new SelectedAppointmentsCollection();
            SelectedAppointments.Changed += (sender, e) => OnChanged();
            SelectedDateRanges = new SelectedDateRanges();
            SelectedDateRanges.Changed += (sender, e) => OnChanged();
            AlternateSelectedDateRanges = new SelectedDateRanges();
            AlternateSelectedDateRanges.Changed += (sender, e) => OnChanged();
        }

        public UltraCalendarInfo(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public event CancelableAppointmentEventHandler BeforeAppointmentAdded;

        public event CancelableAppointmentEventHandler BeforeAppointmentRemoved;

        public event DisplayAppointmentDialogEventHandler BeforeDisplayAppointmentDialog;

        public event EventHandler AfterAlternateSelectedDateRangeChange;

        /// <summary>Raised on every change the views must show.</summary>
        internal event EventHandler Changed;

        /// <summary>Whether an appointment the user creates in a view lasts whole days.</summary>
        public bool AllowAllDayEvents { get; set; }

        public TimeSpan LogicalDayOffset { get; set; }

        /// <summary>The most days the user can select at once; 0 for no limit.</summary>
        public int MaxSelectedDays { get; set; }

        public DaysOfWeekCollection DaysOfWeek { get; private set; }

        public DataBindingsForAppointments DataBindingsForAppointments { get; private set; }

        public AppointmentsCollection Appointments { get; private set; }

        public SelectedAppointmentsCollection SelectedAppointments { get; private set; }

        public SelectedDateRanges SelectedDateRanges { get; private set; }

        public SelectedDateRanges AlternateSelectedDateRanges { get; private set; }

        public DateTime MinDate
        {
            get { return m_minDate; }
            set { m_minDate = value.Date; OnChanged(); }
        }

        public DateTime MaxDate
        {
            get { return m_maxDate; }
            set { m_maxDate = value.Date; OnChanged(); }
        }

        /// <summary>The day the views keep in sight; setting it scrolls them there.</summary>
        public Day ActiveDay
        {
            get { return m_activeDay; }
            set { m_activeDay = value; OnChanged(); }
        }

        /// <summary>The day of the date; null outside MinDate and MaxDate.</summary>
        public Day GetDay(DateTime date, bool create)
        {
            return date.Date < m_minDate || date.Date > m_maxDate ? null : new Day(date);
        }

        public Month GetMonth(DateTime date)
        {
            return new Month(date);
        }

        /// <summary>The appointments that touch the logical day of the date, earliest first.</summary>
        internal IEnumerable<Appointment> AppointmentsOn(DateTime date)
        {
            DateTime dayStart = date.Date + LogicalDayOffset;
            DateTime dayEnd = dayStart.AddDays(1);
            return Appointments.Where(a =>
            {
                DateTime start = a.AllDayEvent ? a.StartDateTime.Date + LogicalDayOffset : a.StartDateTime;
                DateTime end = a.AllDayEvent ? a.EndDateTime.Date.AddDays(1) + LogicalDayOffset : a.EndDateTime;
                return start < dayEnd && (end > dayStart || start >= dayStart);
            }).OrderBy(a => a.StartDateTime).ToList();
        }

        internal bool IsWorkDay(DateTime date)
        {
            return DaysOfWeek[date.DayOfWeek].IsWorkDay;
        }

        internal bool OnBeforeAppointmentAdded(Appointment appointment)
        {
            var e = new CancelableAppointmentEventArgs(appointment);
            if (BeforeAppointmentAdded != null)
                BeforeAppointmentAdded(this, e);
            return !e.Cancel;
        }

        internal bool OnBeforeAppointmentRemoved(Appointment appointment)
        {
            var e = new CancelableAppointmentEventArgs(appointment);
            if (BeforeAppointmentRemoved != null)
                BeforeAppointmentRemoved(this, e);
            return !e.Cancel;
        }

        /// <summary>Raised when the user opens an appointment; false when a handler cancelled.</summary>
        internal bool OnBeforeDisplayAppointmentDialog(Appointment appointment)
        {
            var e = new DisplayAppointmentDialogEventArgs(appointment);
            if (BeforeDisplayAppointmentDialog != null)
                BeforeDisplayAppointmentDialog(this, e);
            return !e.Cancel;
        }

        internal void OnAfterAlternateSelectedDateRangeChange()
        {
            if (AfterAlternateSelectedDateRangeChange != null)
                AfterAlternateSelectedDateRangeChange(this, EventArgs.Empty);
        }

        internal void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }
}
