// Stand-in for Infragistics.Win.UltraWinSchedule.AppointmentsCollection (Infragistics): the
// appointments of a calendar. Add and Remove raise the calendar's BeforeAppointmentAdded and
// BeforeAppointmentRemoved, which may cancel them; Clear empties the calendar without them.
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinSchedule
{
    public class AppointmentsCollection : IEnumerable<Appointment>
    {
        private readonly List<Appointment> m_appointments = new List<Appointment>();
        private readonly UltraCalendarInfo m_calendarInfo;

        internal AppointmentsCollection(UltraCalendarInfo calendarInfo)
        {
            m_calendarInfo = calendarInfo;
        }

        public void Add(Appointment appointment)
        {
            if (!m_calendarInfo.OnBeforeAppointmentAdded(appointment))
                return;
            appointment.CalendarInfo = m_calendarInfo;
            m_appointments.Add(appointment);
            m_calendarInfo.OnChanged();
        }

        public void AddRange(Appointment[] appointments)
        {
            foreach (Appointment appointment in appointments)
                Add(appointment);
        }

        public void Remove(Appointment appointment)
        {
            if (!m_appointments.Contains(appointment) || !m_calendarInfo.OnBeforeAppointmentRemoved(appointment))
                return;
            m_appointments.Remove(appointment);
            appointment.CalendarInfo = null;
            m_calendarInfo.SelectedAppointments.Remove(appointment);
            m_calendarInfo.OnChanged();
        }

        public void Clear()
        {
            foreach (Appointment appointment in m_appointments)
                appointment.CalendarInfo = null;
            m_appointments.Clear();
            m_calendarInfo.SelectedAppointments.Clear();
            m_calendarInfo.OnChanged();
        }

        public IEnumerator<Appointment> GetEnumerator()
        {
            return m_appointments.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
