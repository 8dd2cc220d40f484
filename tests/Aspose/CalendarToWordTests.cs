/*
 * Builds a calendar matrix for May and June 2026 that holds one appointment. It writes the matrix
 * to a Word file through WordTools.CreateCalendarDocument, then checks the file's text and its
 * Open XML validity. The nested Appointment supplies only what the matrix reads: a subject, a
 * start, an end and colours. Its ToString ignores the format and the provider and returns the
 * subject.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using Jalbeno.Framework;
using Jalbeno.Framework.Aspose.Word;
using Jalbeno.Framework.Matrix;
using Jalbeno.Framework.Tools;
using Xunit;

namespace Jalbeno.Tests.Aspose
{
    public class CalendarToWordTests
    {
        private class Appointment : IAppointment
        {
            public string Key { get; set; }
            public string AppointmentSubject { get { return Subject; } }
            public string Description { get { return string.Empty; } }
            public DateTime Start { get; set; }
            public DateTime End { get; set; }
            public eAppStatus AppStatus { get; set; }
            public bool Highlight { get; set; }
            public BackAndForeColor Colors { get; set; }
            public string Subject { get; set; }

            public string ToString(string format, IFormatProvider formatProvider)
            {
                return Subject;
            }
        }

        [Fact]
        public void CalendarIsWrittenAsMonthTable()
        {
            var calendar = new CalendarMatrix(new PeriodMonth(new YearMonth(2026, 5), new YearMonth(2026, 6)));
            var noColor = new BackAndForeColor(Color.Empty, Color.Empty);
            calendar.MakeMatrix(new IAppointment[]
            {
                new Appointment { Start = new DateTime(2026, 5, 12, 19, 30, 0), End = new DateTime(2026, 5, 12, 22, 0, 0), Subject = "Carmen", Colors = noColor }
            }, d => noColor, d => noColor);
            string path = TestFiles.TempFile("docx");

            WordTools.CreateCalendarDocument(path, calendar, typeof(string), "Spielzeit 2026", ShowTimes.Start, "S", false, CountAppointments.All, PaperKind.A4, true);

            string text = TestFiles.DocxText(path);
            Assert.StartsWith("Spielzeit 2026|", text);
            // With CountAppointments.All and one appointment in May, the month header is expected
            // to be the culture's month name followed by (1).
            Assert.Contains(CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(5) + " (1)", text);
            // The expected time uses the current culture's short-time pattern "t", so the test
            // passes in any culture (for example 19:30, or 7:30 PM). The time is followed by a
            // space and the subject.
            Assert.Contains(new DateTime(2026, 5, 12, 19, 30, 0).ToString("t", CultureInfo.CurrentCulture) + " Carmen", text);
            // Each validation error is turned into "description @ XPath", so a failing
            // Assert.Empty shows where the document breaks the Open XML schema.
            using (var word = DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Open(path, false))
                Assert.Empty(System.Linq.Enumerable.Select(new DocumentFormat.OpenXml.Validation.OpenXmlValidator().Validate(word), e => e.Description + " @ " + e.Path.XPath));
            File.Delete(path);
        }
    }
}
