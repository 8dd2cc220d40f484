/*
 * Edits an activity. The constructor loads the activity-category types, the start, the end and the
 * note into labelled controls laid out in rows, and OK runs Apply, which writes them back. Cancel
 * leaves the activity unchanged.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.Forms.Services
{
    /// <summary>The details of an activity to edit: its type, start, end (on the start's day) and note.</summary>
    public class ActivityDetailsDialog : Form
    {
        private readonly ts_DataAuff m_activity;
        private readonly ComboBox m_type = new ComboBox { Name = "type", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", Width = 260 };
        private readonly DateTimePicker m_start = new DateTimePicker { Name = "start", Format = DateTimePickerFormat.Custom, CustomFormat = "dd.MM.yyyy HH:mm", Width = 260 };
        private readonly DateTimePicker m_end = new DateTimePicker { Name = "end", Format = DateTimePickerFormat.Custom, CustomFormat = "HH:mm", ShowUpDown = true, Width = 260 };
        private readonly TextBox m_note = new TextBox { Name = "note", Multiline = true, Width = 260, Height = 60 };

        public ActivityDetailsDialog(ts_DataAuff activity)
        {
            m_activity = activity;
            // An activity number of 0 marks a new activity.
            Text = activity.AuffNr == 0 ? "New activity" : activity.ToString();
            ClientSize = new Size(380, 230);
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            // Types come from the basic cache for the activity category; the activity's type is
            // shown as selected only if the list holds an item equal to it.
            m_type.Items.AddRange(ts_evt.BasicCache.GetData_C<ts_DataAuffTyp_C>(ts_BasicData.ActivityCategory).Cast<object>().ToArray());
            m_type.SelectedItem = activity.AuffTyp;
            m_start.Value = activity.Start;
            m_end.Value = activity.End;
            m_note.Text = activity.BemerkungOnly;
            // Each row puts a label at the left and its control at x 105, then moves down by the
            // control's height plus 8, so the buttons end up below the note.
            int top = 10;
            foreach (var row in new[] { Tuple.Create("Type", (Control)m_type), Tuple.Create("Start", (Control)m_start), Tuple.Create("End", (Control)m_end), Tuple.Create("Note", (Control)m_note) })
            {
                Controls.Add(new Label { Text = row.Item1, Location = new Point(10, top + 3), Width = 90 });
                row.Item2.Location = new Point(105, top);
                Controls.Add(row.Item2);
                top += row.Item2.Height + 8;
            }
            var ok = new Button { Name = "ok", Text = "OK", Location = new Point(200, top + 4) };
            var cancel = new Button { Name = "cancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(290, top + 4) };
            ok.Click += (sender, e) => Apply();
            Controls.AddRange(new Control[] { ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>Writes the fields into the activity and closes with OK.</summary>
        private void Apply()
        {
            var type = m_type.SelectedItem as ts_DataAuffTyp;
            // With no type selected, the type number is kept.
            m_activity.AuffTNr = type == null ? m_activity.AuffTNr : type.AuffTNr;
            // The end keeps only its time of day and takes the start's date. For example, a start
            // of 12.03. 19:30 with 22:15 in the end picker gives 12.03. 22:15; an end time earlier
            // than the start time still stays on the start's day.
            m_activity.Period = new Zeitraum(m_start.Value, m_start.Value.Date + m_end.Value.TimeOfDay);
            m_activity.BemerkungOnly = m_note.Text;
            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }
    }
}
