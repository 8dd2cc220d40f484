/*
 * The static ShowDialog builds the private dialog and prefills it. The department list holds the
 * current user's departments, and the period comes from the given span. After OK the method
 * returns the chosen settings. OnFormClosing keeps the dialog open while an OK close has no file
 * name. Dates are cut to whole days when the result is built.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Forms.Properties;

namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    /// <summary>
    /// Asks for what a calendar file of the duty roster holds: the department, the period, whether its events
    /// show as busy or free, and the file (.ics) to write.
    /// </summary>
    public class ExportDutyRosterToCalendarFileSettingsDialog : Form
    {
        private readonly ComboBox m_department = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };
        private readonly DateTimePicker m_from = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 120 };
        private readonly DateTimePicker m_to = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 120 };
        /// <summary>
        /// Bound to the enum's values, so SelectedItem is a boxed BusyState that ShowDialog casts
        /// back.
        /// </summary>
        private readonly ComboBox m_busyState = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120, DataSource = Enum.GetValues(typeof(BusyState)) };
        private readonly TextBox m_fileName = new TextBox { Width = 230 };

        private ExportDutyRosterToCalendarFileSettingsDialog(ts_DataDienstplanArten department, Zeitraum period)
        {
            Text = "Export calendar file";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // The given department is preselected only when it is found in this list by equality.
            m_department.DataSource = ts_evt.BasicCache.DepartmentOfCurrentUser.ToList();
            m_department.SelectedItem = department;
            // A DateTimePicker throws when Value lies outside its MinDate..MaxDate range, so the
            // period must fit that range.
            m_from.Value = period.Start;
            m_to.Value = period.End;
            var browse = new Button { Text = "...", Width = 26 };
            // The save dialog starts at the typed name; only a confirmed choice replaces the text.
            browse.Click += (sender, e) =>
            {
                using (var dialog = new SaveFileDialog { Filter = "iCalendar (*.ics)|*.ics", FileName = m_fileName.Text })
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        m_fileName.Text = dialog.FileName;
            };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = Resources.Cancel, DialogResult = DialogResult.Cancel };
            // With two columns, the added controls fill the rows as label then editor.
            var layout = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
            layout.Controls.Add(new Label { Text = "Department", AutoSize = true });
            layout.Controls.Add(m_department);
            layout.Controls.Add(new Label { Text = "Period", AutoSize = true });
            layout.Controls.Add(new FlowLayoutPanel { AutoSize = true, Controls = { m_from, m_to } });
            layout.Controls.Add(new Label { Text = "Show as", AutoSize = true });
            layout.Controls.Add(m_busyState);
            layout.Controls.Add(new Label { Text = "File", AutoSize = true });
            layout.Controls.Add(new FlowLayoutPanel { AutoSize = true, Controls = { m_fileName, browse } });
            // The empty label fills the first column so that the buttons sit under the editors.
            layout.Controls.Add(new Label());
            layout.Controls.Add(new FlowLayoutPanel { AutoSize = true, Controls = { ok, cancel } });
            Controls.Add(layout);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only an OK close is checked; Cancel and the window's close box give Cancel, so they
            // are never blocked.
            if (DialogResult == DialogResult.OK && string.IsNullOrWhiteSpace(m_fileName.Text))
            {
                Dependency.Resolve<IMessageService>().ShowWarning(Resources.ExportDutyRosterToCalendarFileSettingsDialog_FileNameMissing);
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        /// <summary>The settings the user chose; cancelled by the user when the dialog was.</summary>
        public static OperationResult<ExportDutyRosterToCalendarFileSettings> ShowDialog(ts_DataDienstplanArten department, Zeitraum period)
        {
            using (var dialog = new ExportDutyRosterToCalendarFileSettingsDialog(department, period))
            {
                // Every result other than OK, including the close box, returns the flag-only
                // result with no settings.
                if (dialog.ShowDialog() != DialogResult.OK)
                    return new OperationResult<ExportDutyRosterToCalendarFileSettings>(true);
                // Only the date parts of the pickers are kept, so a period of 3 to 5 runs from
                // midnight on 3 to midnight on 5.
                return new OperationResult<ExportDutyRosterToCalendarFileSettings>(new ExportDutyRosterToCalendarFileSettings
                {
                    Department = (ts_DataDienstplanArten)dialog.m_department.SelectedItem,
                    Period = new Zeitraum(dialog.m_from.Value.Date, dialog.m_to.Value.Date),
                    BusyState = (BusyState)dialog.m_busyState.SelectedItem,
                    FileName = dialog.m_fileName.Text
                });
            }
        }
    }
}
