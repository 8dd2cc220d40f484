/*
 * Builds the whole calendar text in memory and writes it to the caller's stream in one go. The
 * text is encoded as UTF-8 without a byte order mark, and the stream is left open.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

using Jalbeno.Framework;

namespace Jalbeno.Core.Calendar
{
    /// <summary>Writes calendars as iCalendar files (RFC 5545; the served library needs a package the registry lacks).</summary>
    public static class CalendarTools
    {
        public static void ExportCalendarData(Stream stream, ICalendarCreationParameters parameters)
        {
            var text = new StringBuilder();
            text.Append("BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//Jalbeno//Duty roster//EN\r\n");
            text.Append("X-WR-CALNAME:").Append(Escape(parameters.CalendarName)).Append("\r\n");
            foreach (AppointmentCalendarEventData data in parameters.CalendarEvents)
            {
                text.Append("BEGIN:VEVENT\r\n");
                text.Append("UID:").Append(Escape(data.Uid)).Append("\r\n");
                // DTSTAMP is taken anew for each event. Start and end carry no zone suffix, so
                // they are read as floating local times.
                text.Append("DTSTAMP:").Append(DateTime.UtcNow.ToString("yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture)).Append("\r\n");
                text.Append("DTSTART:").Append(data.Start.ToString("yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture)).Append("\r\n");
                text.Append("DTEND:").Append(data.End.ToString("yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture)).Append("\r\n");
                text.Append("SUMMARY:").Append(Escape(data.Summary)).Append("\r\n");
                text.Append("DESCRIPTION:").Append(Escape(data.Description)).Append("\r\n");
                // Every event gets the same transparency: Free gives TRANSPARENT, and any other
                // state gives OPAQUE.
                text.Append("TRANSP:").Append(parameters.Transparency == BusyState.Free ? "TRANSPARENT" : "OPAQUE").Append("\r\n");
                text.Append("END:VEVENT\r\n");
            }
            text.Append("END:VCALENDAR\r\n");
            byte[] bytes = new UTF8Encoding(false).GetBytes(text.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        private static string Escape(string value)
        {
            // Backslashes are doubled first so the ones added before ';' and ',' aren't doubled
            // again: "a;b" gives "a\;b". CRLF is replaced before a lone LF so it becomes a single
            // \n, and null gives an empty value.
            return (value ?? string.Empty).Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\r\n", "\\n").Replace("\n", "\\n");
        }
    }
}
