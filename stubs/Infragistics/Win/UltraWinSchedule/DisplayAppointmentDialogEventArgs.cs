// Stand-in for Infragistics.Win.UltraWinSchedule.DisplayAppointmentDialogEventArgs
// (Infragistics): the user asked to open an appointment (an existing one, or a new one for the
// selected days); Cancel keeps the control from going on with it.
using System.ComponentModel;

namespace Infragistics.Win.UltraWinSchedule
{
    public class DisplayAppointmentDialogEventArgs : CancelEventArgs
    {
        public DisplayAppointmentDialogEventArgs(Appointment appointment)
        {
            Appointment = appointment;
        }

        public Appointment Appointment { get; private set; }
    }
}
