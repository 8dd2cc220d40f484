/*
 * Holds one calendar event's identifier, times and texts, fixed at construction, for CalendarTools
 * to write out.
 */
using System;
using Jalbeno.Framework;

namespace Jalbeno.Core.Calendar
{
    /// <summary>An event of an exported calendar made from an appointment, with the texts the functions give.</summary>
    public class AppointmentCalendarEventData
    {
        /// <summary>
        /// The texts are computed once here by calling the delegates, description first, so later
        /// changes to the appointment don't reach the event. The appointment's Key becomes the UID.
        /// </summary>
        public AppointmentCalendarEventData(IAppointment appointment, Func<IAppointment, string> description, Func<IAppointment, string> summary)
        {
            Uid = appointment.Key;
            Start = appointment.Start;
            End = appointment.End;
            Description = description(appointment);
            Summary = summary(appointment);
        }

        /// <summary>
        /// The parameter order differs from the other constructor: summary comes before
        /// description.
        /// </summary>
        public AppointmentCalendarEventData(string uid, DateTime start, DateTime end, string summary, string description)
        {
            Uid = uid;
            Start = start;
            End = end;
            Summary = summary;
            Description = description;
        }

        public string Uid { get; private set; }

        public DateTime Start { get; private set; }

        public DateTime End { get; private set; }

        public string Description { get; private set; }

        public string Summary { get; private set; }
    }
}
