/*
 * Collects the settings for an appointment export and writes nothing itself; the caller reads
 * Period, FileName and BusyState after the dialog closes with OK. The range combo only fills the
 * two date pickers, so the pickers stay the source of Period and can still be changed after a
 * range is picked. The browse button only fills the file name box through a save dialog. OK and
 * Cancel close through their DialogResult alone, without checking the values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core.Interfaces;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Kontakt.Forms.Controls
{
    /// <summary>
    /// Asks how a person's calendar is exported for Outlook (ctrlPersStatus): the period (one of the
    /// offered ranges, the season of today first, or any dates), the calendar file to write and
    /// the busy state the appointments are shown with.
    /// </summary>
    public class ExportAppointmentSettingsDialog : Form
    {
        private readonly ComboBox m_cboRanges = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };
        private readonly DateTimePicker m_dtpFrom = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 120 };
        private readonly DateTimePicker m_dtpTo = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 120 };
        private readonly TextBox m_txtFileName = new TextBox { Width = 230 };
        private readonly Button m_btnBrowse = new Button { Text = "...", Width = 26 };
        private readonly ComboBox m_cboBusyState = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };

        public ExportAppointmentSettingsDialog(IList<Zeitraum> choiceRanges)
        {
            Text = "Export to Outlook";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 190);

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(6) };
            layout.Controls.Add(new Label { Text = "Period:", AutoSize = true }, 0, 0);
            layout.Controls.Add(m_cboRanges, 1, 0);
            var dates = new FlowLayoutPanel { AutoSize = true, Margin = Padding.Empty };
            dates.Controls.AddRange(new Control[] { m_dtpFrom, m_dtpTo });
            layout.Controls.Add(dates, 1, 1);
            layout.Controls.Add(new Label { Text = "File:", AutoSize = true }, 0, 2);
            var file = new FlowLayoutPanel { AutoSize = true, Margin = Padding.Empty };
            file.Controls.AddRange(new Control[] { m_txtFileName, m_btnBrowse });
            layout.Controls.Add(file, 1, 2);
            layout.Controls.Add(new Label { Text = "Show as:", AutoSize = true }, 0, 3);
            layout.Controls.Add(m_cboBusyState, 1, 3);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            // In a right-to-left flow the first control added sits at the right edge, so Cancel
            // ends up to the right of OK.
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(layout);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;

            m_cboRanges.Items.AddRange(choiceRanges.Cast<object>().ToArray());
            // The handler is attached before the initial selection below, so that selection
            // already fills the pickers. Start and End are cut to whole days.
            m_cboRanges.SelectedIndexChanged += (sender, e) =>
            {
                var range = (Zeitraum)m_cboRanges.SelectedItem;
                m_dtpFrom.Value = range.Start.Date;
                m_dtpTo.Value = range.End.Date;
            };
            // The range that contains today is preselected. When none does, FindIndex gives -1 and
            // Math.Max falls back to the first range. For example, with two season ranges and
            // today in the second, index 1 is selected. With an empty list nothing is selected and
            // the pickers keep their default value.
            int today = choiceRanges.ToList().FindIndex(r => r.ContainsDate(DateTime.Today));
            if (choiceRanges.Count > 0)
                m_cboRanges.SelectedIndex = Math.Max(today, 0);

            // Every OutlookBusyState value is offered, with Busy as the default. The BusyState
            // getter can cast the selection back because the items are the boxed enum values
            // themselves.
            m_cboBusyState.Items.AddRange(Enum.GetValues(typeof(OutlookBusyState)).Cast<object>().ToArray());
            m_cboBusyState.SelectedItem = OutlookBusyState.Busy;
            m_btnBrowse.Click += btnBrowse_Click;
        }

        /// <summary>The dates chosen, whole days.</summary>
        public Zeitraum Period
        {
            // Only the Date of each picker is taken, dropping any time of day the picker holds.
            get { return new Zeitraum(m_dtpFrom.Value.Date, m_dtpTo.Value.Date); }
        }

        /// <summary>The calendar file to write (empty: none chosen).</summary>
        public string FileName
        {
            // The value is trimmed, so a box holding only spaces counts as no file.
            get { return m_txtFileName.Text.Trim(); }
            set { m_txtFileName.Text = value; }
        }

        public OutlookBusyState BusyState
        {
            get { return (OutlookBusyState)m_cboBusyState.SelectedItem; }
            set { m_cboBusyState.SelectedItem = value; }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The current text seeds the save dialog. Leaving the save dialog with Cancel keeps
            // the text unchanged.
            using (var dialog = new SaveFileDialog { Filter = "iCalendar (*.ics)|*.ics", DefaultExt = "ics", FileName = FileName })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    FileName = dialog.FileName;
            }
        }
    }
}
