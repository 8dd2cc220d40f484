// Stand-in for Infragistics.Win.UltraWinSchedule.Appointment (Infragistics): an entry of a
// calendar from StartDateTime to EndDateTime with a subject and an appearance. The end of a
// timed appointment is exclusive (Monday 00:00 to Wednesday 00:00 covers Monday and Tuesday); an
// all-day appointment lasts through the day of EndDateTime. A locked appointment is not moved or deleted by the user in the month view. The
// dates are virtual, so a derived appointment can follow the moves the month view makes.
using System;

namespace Infragistics.Win.UltraWinSchedule
{
    public class Appointment
    {
        private DateTime m_startDateTime;
        private DateTime m_endDateTime;
        private string m_subject;
        private bool m_allDayEvent;

        public Appointment(DateTime startDateTime, DateTime endDateTime)
        {
            m_startDateTime = startDateTime;
            m_endDateTime = endDateTime;
            Appearance = new Appearance();
            Appearance.Changed += (sender, e) => OnChanged();
        }

        public virtual DateTime StartDateTime
        {
            get { return m_startDateTime; }
            set { m_startDateTime = value; OnChanged(); }
        }

        public virtual DateTime EndDateTime
        {
            get { return m_endDateTime; }
            set { m_endDateTime = value; OnChanged(); }
        }

        public string Subject
        {
            get { return m_subject; }
            set { m_subject = value; OnChanged(); }
        }

        public bool AllDayEvent
        {
            get { return m_allDayEvent; }
            set { m_allDayEvent = value; OnChanged(); }
        }

        public bool Locked { get; set; }

        public Appearance Appearance { get; private set; }

        internal UltraCalendarInfo CalendarInfo { get; set; }

        private void OnChanged()
        {
            if (CalendarInfo != null)
                CalendarInfo.OnChanged();
        }
    }
}
