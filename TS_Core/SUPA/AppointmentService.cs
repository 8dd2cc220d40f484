using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalbeno.Core.Calendar;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework;

namespace Jalbeno.Core.SUPA
{
    /// <summary>The IAppointmentService registered by the program start.</summary>
    public class AppointmentService : IAppointmentService
    {
        /// <summary>Writes the shifts with times as iCalendar events (the entry's types as summary, its notes as description).</summary>
        public void GetICalender(IEnumerable<WorkShift> shifts, Stream stream)
        {
            var events = shifts.Where(s => s.Period != null).Select(s => new AppointmentCalendarEventData(
                s.Entry.Datum.ToString("yyyyMMdd") + "-" + s.Entry.VertragsNr + "-" + s.Shift, s.Period.Value.Start, s.Period.Value.End,
                ((System.IFormattable)s.Entry).ToString("activitytype.shortname", null), s.Entry.Bemerkung)).ToList();
            CalendarTools.ExportCalendarData(stream, new CalendarCreationParameters { CalendarName = string.Empty, CalendarEvents = events, Transparency = BusyState.Busy });
        }
    }
}
