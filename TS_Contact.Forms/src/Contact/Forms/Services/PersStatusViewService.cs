/*
 * Edits an absence in a window built on the fly and saves it, and lets the user confirm overlaps
 * of absences with other appointments. The details dialog writes the edited values into the given
 * status only on OK, and saves them after the window is disposed. The overlap dialog shows the
 * check objects in a task dialog and, after OK, performs each one in list order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;

namespace Jalbeno.Contact.Forms.Services
{
    /// <summary>
    /// The dialogs of absences: an absence's kind, period and note edited (saved with OK), and the overlaps of absences
    /// with other appointments, which the user confirms (each checked one is applied, each unchecked one rejected).
    /// </summary>
    public class PersStatusViewService : IPersStatusViewService
    {
        private readonly IMessageService m_messageService;

        public PersStatusViewService(IMessageService messageService)
        {
            m_messageService = messageService;
        }

        public bool OpenPersStatusDetailsDialog(ts_DataPersStatus status)
        {
            using (var form = new Form { Text = status.ToString(), Width = 400, Height = 280, StartPosition = FormStartPosition.CenterParent })
            {
                var kind = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", Width = 250 };
                kind.Items.AddRange(ts_evt.BasicCache.GetData_C<ts_DataStatusTyp_C>(ts_BasicData.StatusTyp).Cast<object>().ToArray());
                // If the current kind is not among the cached kinds, nothing is selected, and on
                // OK the old kind is kept.
                kind.SelectedItem = status.StatusTyp;
                var from = new DateTimePicker { Format = DateTimePickerFormat.Short, Value = status.VonDatum, Width = 250 };
                var to = new DateTimePicker { Format = DateTimePickerFormat.Short, Value = status.BisDatum, Width = 250 };
                var note = new TextBox { Multiline = true, Text = status.Notizen, Width = 250, Height = 60 };
                var fields = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(6) };
                string[] captions = { "Kind of absence", "From", "To", "Note" };
                Control[] editors = { kind, from, to, note };
                // Captions and editors are paired by index, so both arrays must keep the same
                // length and order.
                for (int i = 0; i < editors.Length; i++)
                {
                    fields.Controls.Add(new Label { Text = captions[i], AutoSize = true, Anchor = AnchorStyles.Left }, 0, i);
                    fields.Controls.Add(editors[i], 1, i);
                }
                var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                var cancel = new Button { Text = "Cancel", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
                // Of the two bottom-docked buttons the one added last is laid out first, so Cancel
                // sits lowest with OK above it, and the fields fill the rest.
                form.Controls.AddRange(new Control[] { fields, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog() != DialogResult.OK)
                    return false;
                status.StatusTyp = kind.SelectedItem as ts_DataStatusTyp ?? status.StatusTyp;
                // Only the day is kept; any time of day in the picker is dropped to midnight.
                status.VonDatum = from.Value.Date;
                status.BisDatum = to.Value.Date;
                // A box that still shows the old note, with null counted as empty, leaves the note
                // as it was, so a null note with an empty box stays null instead of becoming an
                // empty string.
                status.Notizen = note.Text == (status.Notizen ?? string.Empty) ? status.Notizen : note.Text;
            }
            string message;
            if (!status.Save(out message))
            {
                m_messageService.ShowError(message);
                return false;
            }
            return true;
        }

        public OperationResult ShowPersStatusOperlaps(IList<ICheckObjects> checkObjects)
        {
            var control = new ctrlCheckObjects(checkObjects) { Caption = "Overlapping appointments" };
            if (new frmTaskDialogLayout(control).ShowDialog() != DialogResult.OK)
                return OperationResult.Canceled();
            // Performing stops at the first check object that fails and reports its text; those
            // performed before it are not undone.
            foreach (ICheckObjects checkObject in checkObjects)
            {
                if (!checkObject.Perform())
                    return OperationResult.Failed(checkObject.Text);
            }
            return OperationResult.Succeeded();
        }
    }
}
