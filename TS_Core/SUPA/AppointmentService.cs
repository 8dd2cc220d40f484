using Jalbeno.Core.Interfaces;

namespace Jalbeno.Core.SUPA
{
    /// <summary>The IAppointmentService registered by the program start.</summary>
    public class AppointmentService : IAppointmentService
    {
    }
}
