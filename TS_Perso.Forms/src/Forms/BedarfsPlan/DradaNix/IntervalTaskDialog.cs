/*
 * Provides a modal form for editing one interval task. Setting IntervalTask fills the controls,
 * offering the current user's departments and the free tasks from a year before to a year after
 * today. The end condition decides which of the count or date fields is shown. Nothing is written
 * back until the user closes with OK: FormClosing then checks the name and task and copies every
 * value into the same task object, while Cancel leaves it untouched.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Forms.Properties;

namespace Jalbeno.Perso.Forms.BedarfsPlan.DradaNix
{
    /// <summary>
    /// Edits an interval task: its name, department and task (a free task as template), how it repeats (every so many
    /// days, weeks, months or years, from its start or from the task planned last), the days each repetition may be
    /// planned in, and its end. The values are taken over on OK; saving is the caller's.
    /// </summary>
    public class IntervalTaskDialog : Form
    {
        private readonly TextBox m_txtName = new TextBox { Dock = DockStyle.Fill };
        private readonly ComboBox m_cboDepartment = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox m_cboTask = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Beschreibung" };
        /// <summary>
        /// Interval count from 1 to 999; its unit comes from m_cboIntervalTyp.
        /// </summary>
        private readonly NumericUpDown m_nudInterval = new NumericUpDown { Minimum = 1, Maximum = 999 };
        private readonly ComboBox m_cboIntervalTyp = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox m_cboBoundTyp = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly DateTimePicker m_dtpStart = new DateTimePicker { Format = DateTimePickerFormat.Short };
        /// <summary>
        /// Number of days each repetition may be planned in, from 1 to 366.
        /// </summary>
        private readonly NumericUpDown m_nudDuration = new NumericUpDown { Minimum = 1, Maximum = 366 };
        private readonly ComboBox m_cboEnd = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly NumericUpDown m_nudEndCount = new NumericUpDown { Minimum = 1, Maximum = 9999 };
        private readonly DateTimePicker m_dtpEnd = new DateTimePicker { Format = DateTimePickerFormat.Short };
        /// <summary>
        /// Stays null until IntervalTask is set; until then FormClosing takes nothing over.
        /// </summary>
        private ts_DataIntervalTask m_intervalTask;

        public IntervalTaskDialog()
        {
            ClientSize = new Size(420, 380);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(6) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(table, Resources.IntervalTasks_NameCaption, m_txtName);
            AddRow(table, Resources.IntervalTaskDialog_DepartmentLabel, m_cboDepartment);
            AddRow(table, Resources.IntervalTasks_TaskCaption, m_cboTask);
            AddRow(table, Resources.IntervalTasks_IntervalCaption, m_nudInterval);
            // An empty label puts the interval unit under the count, in the right column.
            AddRow(table, string.Empty, m_cboIntervalTyp);
            AddRow(table, Resources.IntervalTaskDialog_BoundLabel, m_cboBoundTyp);
            AddRow(table, Resources.IntervalTasks_StartCaption, m_dtpStart);
            AddRow(table, Resources.IntervalTaskDialog_DurationLabel, m_nudDuration);
            AddRow(table, Resources.IntervalTasks_EndCaption, m_cboEnd);
            // The count and the end date share the end section; ShowEndControls shows at most one
            // of them.
            AddRow(table, string.Empty, m_nudEndCount);
            AddRow(table, string.Empty, m_dtpEnd);
            var lblDescription = new Label { Dock = DockStyle.Top, Height = 34, Text = Resources.IntervalTaskDialog_Description };
            // Both buttons carry a DialogResult, so clicking either closes the form with that
            // result and raises FormClosing.
            var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = Resources.Cancel, DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });
            // The fill table is added first so that it is docked last and takes the space the
            // bottom buttons and the top description leave.
            Controls.AddRange(new Control[] { table, buttons, lblDescription });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            // These combos hold boxed enum values, so SelectedItem is cast back on OK and compared
            // with Equals in ShowEndControls.
            m_cboIntervalTyp.DataSource = Enum.GetValues(typeof(IntervalTyp));
            m_cboBoundTyp.DataSource = Enum.GetValues(typeof(IntervalBoundTyp));
            m_cboEnd.DataSource = Enum.GetValues(typeof(IntervalEndCondition));
            m_cboEnd.SelectedIndexChanged += (s, e) => ShowEndControls();
            FormClosing += IntervalTaskDialog_FormClosing;
        }

        /// <summary>The interval task edited; setting it shows its values.</summary>
        public ts_DataIntervalTask IntervalTask
        {
            get { return m_intervalTask; }
            set
            {
                m_intervalTask = value;
                // IsNew picks the caption for a new task or an existing one.
                Text = value.IsNew ? Resources.IntervalTaskDialog_CaptionNew : Resources.IntervalTaskDialog_CaptionEdit;
                m_cboDepartment.DataSource = ts_evt.BasicCache.DepartmentOfCurrentUser.ToList();
                if (value.Department != null)
                    m_cboDepartment.SelectedItem = ts_evt.BasicCache.DepartmentOfCurrentUser.FirstOrDefault(d => d.Value == value.Department.Value);
                var tasks = ts_DataAuffTechAufgabe_C.GetUnboundTasksByPeriod(new Zeitraum(DateTime.Today.AddYears(-1), DateTime.Today.AddYears(1)));
                ts_DataAuffTechAufgabe task = value.Task;
                // The task already assigned is added when it lies outside the queried set, so it
                // can still be shown and kept.
                if (task != null && tasks.All(t => t.Value != task.Value))
                    tasks.Add(task);
                m_cboTask.DataSource = tasks;
                m_cboTask.SelectedItem = task == null ? null : tasks.First(t => t.Value == task.Value);
                m_txtName.Text = value.IntervalName;
                // Stored values below 1 are raised to 1, the control's minimum, which
                // NumericUpDown would otherwise reject.
                m_nudInterval.Value = Math.Max(1, value.Interval);
                m_cboIntervalTyp.SelectedItem = value.IntervalTyp;
                m_cboBoundTyp.SelectedItem = value.IntervalBoundTyp;
                m_dtpStart.Value = value.PlanedStart;
                m_nudDuration.Value = Math.Max(1, value.PlaningDuration);
                m_cboEnd.SelectedItem = value.EndCondition;
                m_nudEndCount.Value = Math.Max(1, value.EndConditionInt);
                // Without an end date, the picker shows today.
                m_dtpEnd.Value = value.EndConditionDatetime ?? DateTime.Today;
                // Called directly because setting the same end condition again raises no
                // SelectedIndexChanged.
                ShowEndControls();
            }
        }

        /// <summary>
        /// Each call adds a label and a control, which fill both columns of one table row.
        /// </summary>
        private static void AddRow(TableLayoutPanel table, string label, Control control)
        {
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(control);
        }

        private void ShowEndControls()
        {
            m_nudEndCount.Visible = Equals(m_cboEnd.SelectedItem, IntervalEndCondition.Count);
            m_dtpEnd.Visible = Equals(m_cboEnd.SelectedItem, IntervalEndCondition.DateTime);
        }

        /// <summary>On OK the values are taken over; without a name or task the dialog stays open.</summary>
        private void IntervalTaskDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel, the close box and a dialog without a task take nothing over.
            if (DialogResult != DialogResult.OK || m_intervalTask == null)
                return;
            if (string.IsNullOrWhiteSpace(m_txtName.Text) || m_cboTask.SelectedItem == null)
            {
                MessageBox.Show(this, Resources.IntervalTaskDialog_NameAndTaskMissing, Text);
                // Cancelling the close keeps the dialog open with the user's entries.
                e.Cancel = true;
                return;
            }
            m_intervalTask.IntervalName = m_txtName.Text.Trim();
            // The as cast yields null when no department is selected.
            m_intervalTask.Department = m_cboDepartment.SelectedItem as DataClasses.Perso.ts_DataDienstplanArten;
            m_intervalTask.Task = (ts_DataAuffTechAufgabe)m_cboTask.SelectedItem;
            m_intervalTask.Interval = (int)m_nudInterval.Value;
            m_intervalTask.IntervalTyp = (IntervalTyp)m_cboIntervalTyp.SelectedItem;
            m_intervalTask.IntervalBoundTyp = (IntervalBoundTyp)m_cboBoundTyp.SelectedItem;
            // Only the date part is kept here, and likewise for the end date below.
            m_intervalTask.PlanedStart = m_dtpStart.Value.Date;
            m_intervalTask.PlaningDuration = (int)m_nudDuration.Value;
            m_intervalTask.EndCondition = (IntervalEndCondition)m_cboEnd.SelectedItem;
            // The count is stored whatever the end condition, while the end date is kept only for
            // DateTime and set to null otherwise.
            m_intervalTask.EndConditionInt = (int)m_nudEndCount.Value;
            m_intervalTask.EndConditionDatetime = m_intervalTask.EndCondition == IntervalEndCondition.DateTime ? m_dtpEnd.Value.Date : (DateTime?)null;
        }
    }
}
