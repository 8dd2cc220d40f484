using System.Collections.Generic;
using System.IO;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>Appointments of persons.</summary>
    public interface IAppointmentService
    {
        /// <summary>Writes the shifts as an iCalendar file into the stream.</summary>
        void GetICalender(IEnumerable<WorkShift> shifts, Stream stream);

        /// <summary>Writes the appointments to the calendar file (iCalendar, as Outlook imports it), shown as the busy state, in the category (none: null).</summary>
        void OutputToOutlook(IEnumerable<IAppointment> appointments, string fileName, OutlookBusyState busyState, string category);
    }
}
