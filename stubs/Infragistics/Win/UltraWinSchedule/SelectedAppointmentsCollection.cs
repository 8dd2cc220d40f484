// Stand-in for Infragistics.Win.UltraWinSchedule.SelectedAppointmentsCollection (Infragistics):
// the appointments the user selected in a view, in the order of selection.
using System;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinSchedule
{
    public class SelectedAppointmentsCollection
    {
        private readonly List<Appointment> m_appointments = new List<Appointment>();

        internal event EventHandler Changed;

        public int Count
        {
            get { return m_appointments.Count; }
        }

        public Appointment this[int index]
        {
            get { return m_appointments[index]; }
        }

        internal bool Contains(Appointment appointment)
        {
            return m_appointments.Contains(appointment);
        }

        internal void Add(Appointment appointment)
        {
            if (!m_appointments.Contains(appointment))
                m_appointments.Add(appointment);
            OnChanged();
        }

        internal void Remove(Appointment appointment)
        {
            if (m_appointments.Remove(appointment))
                OnChanged();
        }

        internal void Clear()
        {
            m_appointments.Clear();
            OnChanged();
        }

        internal Appointment[] ToArray()
        {
            return m_appointments.ToArray();
        }

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }
}
