// Stand-in for Infragistics.Win.UltraWinSchedule.BeforeAppointmentEditEventArgs (Infragistics):
// the user is about to edit an appointment's subject in place; Cancel stops it.
using System.ComponentModel;

namespace Infragistics.Win.UltraWinSchedule
{
    public class BeforeAppointmentEditEventArgs : CancelEventArgs
    {
    }
}
