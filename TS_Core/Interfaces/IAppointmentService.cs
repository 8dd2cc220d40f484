using System.Collections.Generic;
using System.IO;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>Appointments of persons. Its members come with the parts that call them.</summary>
    public interface IAppointmentService
    {
        /// <summary>Writes the shifts as an iCalendar file into the stream.</summary>
        void GetICalender(IEnumerable<WorkShift> shifts, Stream stream);
    }
}
