using System.Collections.Generic;

using Jalbeno.Framework;

namespace Jalbeno.Core.Calendar
{
    /// <summary>What an exported calendar holds: its name, its events and how they show.</summary>
    public interface ICalendarCreationParameters
    {
        string CalendarName { get; }

        IEnumerable<AppointmentCalendarEventData> CalendarEvents { get; }

        BusyState Transparency { get; }
    }
}
