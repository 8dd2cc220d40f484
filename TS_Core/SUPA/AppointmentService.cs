using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Jalbeno.Core.Calendar;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework;

namespace Jalbeno.Core.SUPA
{
    /// <summary>
    /// The IAppointmentService registered by the program start: appointments and shifts are written as
    /// iCalendar files; appointments from midnight to midnight become whole days.
    /// </summary>
    public class AppointmentService : IAppointmentService
    {
        private static readonly string[] s_busyStates = { "FREE", "TENTATIVE", "BUSY", "OOF" };

        /// <summary>The font style an appointment of the state is shown in: fixed regular, free (cancelled) struck out, the others italic.</summary>
        public static System.Drawing.FontStyle GetFontStyleFromStatus(eAppStatus status)
        {
            return status == eAppStatus.Fixed ? System.Drawing.FontStyle.Regular : status == eAppStatus.Free ? System.Drawing.FontStyle.Strikeout : System.Drawing.FontStyle.Italic;
        }

        /// <summary>As GetFontStyleFromStatus(status); public activities (performances for an audience) are set in bold as well.</summary>
        public static System.Drawing.FontStyle GetFontStyleFromStatus(eAppStatus status, bool isPublic)
        {
            return GetFontStyleFromStatus(status) | (isPublic ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);
        }

        /// <summary>Writes the shifts with times as iCalendar events (the entry's types as summary, its notes as description) and leaves the stream at its start, to be read (the roster's send schedule attaches it to a mail).</summary>
        public void GetICalender(IEnumerable<WorkShift> shifts, Stream stream)
        {
            var events = shifts.Where(s => s.Period != null).Select(s => new AppointmentCalendarEventData(
                s.Entry.Datum.ToString("yyyyMMdd") + "-" + s.Entry.VertragsNr + "-" + s.Shift, s.Period.Value.Start, s.Period.Value.End,
                ((System.IFormattable)s.Entry).ToString("activitytype.shortname", null), s.Entry.Bemerkung)).ToList();
            CalendarTools.ExportCalendarData(stream, new CalendarCreationParameters { CalendarName = string.Empty, CalendarEvents = events, Transparency = BusyState.Busy });
            stream.Position = 0;
        }

        public void OutputToOutlook(IEnumerable<IAppointment> appointments, string fileName, OutlookBusyState busyState, string category)
        {
            var text = new StringBuilder();
            Line(text, "BEGIN:VCALENDAR");
            Line(text, "VERSION:2.0");
            Line(text, "PRODID:-//Jalbeno//Appointments//EN");
            foreach (IAppointment appointment in appointments)
            {
                bool wholeDays = appointment.Start.TimeOfDay == TimeSpan.Zero && appointment.End.TimeOfDay == TimeSpan.Zero;
                Line(text, "BEGIN:VEVENT");
                Line(text, "UID:" + Escape(appointment.Key) + "@jalbeno");
                Line(text, "DTSTAMP:" + DateTime.UtcNow.ToString("yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture));
                Line(text, wholeDays ? "DTSTART;VALUE=DATE:" + appointment.Start.ToString("yyyyMMdd", CultureInfo.InvariantCulture) : "DTSTART:" + appointment.Start.ToString("yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture));
                Line(text, wholeDays ? "DTEND;VALUE=DATE:" + appointment.End.ToString("yyyyMMdd", CultureInfo.InvariantCulture) : "DTEND:" + appointment.End.ToString("yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture));
                Line(text, "SUMMARY:" + Escape(appointment.AppointmentSubject));
                Line(text, "TRANSP:" + (busyState == OutlookBusyState.Free ? "TRANSPARENT" : "OPAQUE"));
                Line(text, "X-MICROSOFT-CDO-BUSYSTATUS:" + s_busyStates[(int)busyState]);
                if (!string.IsNullOrEmpty(category))
                    Line(text, "CATEGORIES:" + Escape(category));
                Line(text, "END:VEVENT");
            }
            Line(text, "END:VCALENDAR");
            File.WriteAllText(fileName, text.ToString(), new UTF8Encoding(false));
        }

        /// <summary>A line of the file (ended by CR LF, as iCalendar asks).</summary>
        private static void Line(StringBuilder text, string line)
        {
            text.Append(line).Append("\r\n");
        }

        private static string Escape(string value)
        {
            return (value ?? string.Empty).Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\r", string.Empty).Replace("\n", "\\n");
        }
    }
}
