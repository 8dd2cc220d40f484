// Stand-in for Infragistics.Win.UltraWinSchedule.CancelableAppointmentEventArgs (Infragistics):
// an appointment about to be added or removed; Cancel stops it.
using System.ComponentModel;

namespace Infragistics.Win.UltraWinSchedule
{
    public class CancelableAppointmentEventArgs : CancelEventArgs
    {
        public CancelableAppointmentEventArgs(Appointment appointment)
        {
            Appointment = appointment;
        }

        public Appointment Appointment { get; private set; }
    }
}
