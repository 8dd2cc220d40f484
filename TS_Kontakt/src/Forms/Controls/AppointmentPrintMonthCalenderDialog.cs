using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Aspose.Words;
using Jalbeno.Core.Documents;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Framework;
using Jalbeno.Framework.Aspose;
using Jalbeno.Framework.Aspose.Word;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Kontakt.Forms.Controls
{
    /// <summary>
    /// Prints appointments as month calendars (ctrlPersStatus' month view): the user chooses the
    /// first and last month, and a Word document gets one page per month with a table of the weeks,
    /// each day with its appointments (start time and subject).
    /// </summary>
    public class AppointmentPrintMonthCalenderDialog : Form
    {
        private readonly DateTimePicker m_dtpFrom = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "MMMM yyyy", ShowUpDown = true, Width = 150 };
        private readonly DateTimePicker m_dtpTo = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "MMMM yyyy", ShowUpDown = true, Width = 150 };

        private AppointmentPrintMonthCalenderDialog(YearMonth from, YearMonth to, string caption)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 110);

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(6) };
            layout.Controls.Add(new Label { Text = "From:", AutoSize = true }, 0, 0);
            layout.Controls.Add(m_dtpFrom, 1, 0);
            layout.Controls.Add(new Label { Text = "To:", AutoSize = true }, 0, 1);
            layout.Controls.Add(m_dtpTo, 1, 1);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(layout);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;

            m_dtpFrom.Value = from.FirstDay;
            m_dtpTo.Value = to.FirstDay;
        }

        /// <summary>The first month chosen.</summary>
        public YearMonth From
        {
            get { return new YearMonth(m_dtpFrom.Value); }
        }

        /// <summary>The last month chosen (the first one when it lies before).</summary>
        public YearMonth To
        {
            get { return new YearMonth(m_dtpTo.Value) >= From ? new YearMonth(m_dtpTo.Value) : From; }
        }

        /// <summary>
        /// Asks for the months (proposing from and to) and saves their calendars through the
        /// document output; loadData gives the appointments of a period. The caption heads the
        /// dialog and each page, the description follows it, and name (whose appointments they
        /// are) stands in the heading and the proposed file name. The appointment service is not
        /// needed for printing.
        /// </summary>
        public static void ShowMonthCalenderDialog(Func<Zeitraum, IEnumerable<IAppointment>> loadData, YearMonth from, YearMonth to,
            string caption, string description, string name, IAppointmentService appointmentService)
        {
            YearMonth first, last;
            using (var dialog = new AppointmentPrintMonthCalenderDialog(from, to, caption))
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                first = dialog.From;
                last = dialog.To;
            }

            List<IAppointment> appointments = loadData(new Zeitraum(first.FirstDay, last.LastDay)).ToList();
            Dependency.Resolve<IDocumentOutputService>().SaveDocument(ts_FileTools.FileFormat.WordDocument, caption, name,
                fileName => WordTools.Save(CreateDocument(appointments, first, last, caption, description, name), fileName));
        }

        /// <summary>One page per month: the heading, then a row of weekdays and a row per week; an appointment stands on each day it covers.</summary>
        private static Document CreateDocument(IList<IAppointment> appointments, YearMonth first, YearMonth last, string caption, string description, string name)
        {
            AsposeTools.LoadLicense();
            var doc = new Document();
            var builder = new DocumentBuilder(doc);
            DateTimeFormatInfo format = CultureInfo.CurrentCulture.DateTimeFormat;
            for (YearMonth month = first; month <= last; month = month.AddMonths(1))
            {
                if (month.Year != first.Year || month.Month != first.Month)
                    builder.InsertBreak(BreakType.PageBreak);
                builder.Bold = true;
                builder.Writeln(string.Join(" - ", new[] { caption, name, month.FirstDay.ToString("MMMM yyyy") }.Where(t => !string.IsNullOrEmpty(t))));
                builder.Bold = false;
                if (!string.IsNullOrEmpty(description))
                    builder.Writeln(description);

                builder.StartTable();
                for (int i = 0; i < 7; i++)
                {
                    builder.InsertCell();
                    builder.Write(format.GetDayName((DayOfWeek)(((int)format.FirstDayOfWeek + i) % 7)));
                }
                builder.EndRow();
                int lead = ((int)month.FirstDay.DayOfWeek - (int)format.FirstDayOfWeek + 7) % 7;
                for (DateTime weekStart = month.FirstDay.AddDays(-lead); weekStart <= month.LastDay; weekStart = weekStart.AddDays(7))
                {
                    for (DateTime day = weekStart; day < weekStart.AddDays(7); day = day.AddDays(1))
                    {
                        builder.InsertCell();
                        if (day.Month != month.Month)
                            continue;
                        builder.Write(day.Day.ToString(CultureInfo.CurrentCulture));
                        foreach (IAppointment appointment in appointments.Where(a => a.Start.Date <= day && (a.End > day || a.Start.Date == day)).OrderBy(a => a.Start))
                        {
                            string time = appointment.Start.Date == day && appointment.Start.TimeOfDay != TimeSpan.Zero ? appointment.Start.ToString("t") + " " : string.Empty;
                            builder.Write(Environment.NewLine + time + appointment.AppointmentSubject);
                        }
                    }
                    builder.EndRow();
                }
                builder.EndTable();
            }
            return doc;
        }
    }
}
