using System.Collections.Generic;
using Jalbeno.Framework;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>Appointments of persons.</summary>
    public interface IAppointmentService
    {
        /// <summary>Writes the appointments to the calendar file (iCalendar, as Outlook imports it), shown as the busy state, in the category (none: null).</summary>
        void OutputToOutlook(IEnumerable<IAppointment> appointments, string fileName, OutlookBusyState busyState, string category);
    }
}
