using System.ComponentModel;

namespace Jalbeno.Framework
{
    /// <summary>The appointment a calendar action is about; Cancel stops the action.</summary>
    public class AppointmentEventArgs : CancelEventArgs
    {
        public AppointmentEventArgs(IAppointment appointment)
        {
            Appointment = appointment;
        }

        public IAppointment Appointment { get; private set; }
    }
}
