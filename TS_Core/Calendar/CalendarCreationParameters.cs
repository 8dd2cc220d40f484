/*
 * Carries a calendar's name, its events and its transparency to the export; CalendarEvents must
 * not be null when exported.
 */
using System.Collections.Generic;

using Jalbeno.Framework;

namespace Jalbeno.Core.Calendar
{
    public class CalendarCreationParameters : ICalendarCreationParameters
    {
        public string CalendarName { get; set; }

        public IEnumerable<AppointmentCalendarEventData> CalendarEvents { get; set; }

        public BusyState Transparency { get; set; }
    }
}
