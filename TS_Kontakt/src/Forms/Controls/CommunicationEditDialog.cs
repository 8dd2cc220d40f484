/*
 * A modal editor for one ts_DataKom: the CommunicationEntry setter copies the entry's values into
 * the controls and locks them when the entry is locked, and the button handlers write back, save
 * or delete through the entry itself. Errors and the delete question go through the
 * IMessageService resolved from Dependency. The entry must be assigned before the dialog is shown,
 * because every handler works on m_entry.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Kontakt.Properties;

namespace Jalbeno.Kontakt.Forms.Controls
{
    /// <summary>
    /// Shows and edits one communication entry of a person (ctrl_PersStamm): its type, number or
    /// address, note and whether it is secret. OK saves the entry, Cancel drops the changes, Delete
    /// deletes it after asking and closes with Yes (the person's entries are to be reloaded).
    /// </summary>
    public class CommunicationEditDialog : Form
    {
        private readonly ComboBox m_cboType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };
        private readonly TextBox m_txtEntry = new TextBox { Width = 260 };
        private readonly TextBox m_txtNote = new TextBox { Width = 260, Height = 60, Multiline = true };
        private readonly CheckBox m_chkSecret = new CheckBox { Text = "Secret", AutoSize = true };
        private readonly Button m_btnOk = new Button { Text = "OK" };
        private readonly Button m_btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        private readonly Button m_btnDelete = new Button { Text = "Delete" };
        private ts_DataKom m_entry;

        public CommunicationEditDialog()
        {
            Text = "Communication";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 200);

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(6) };
            layout.Controls.Add(new Label { Text = "Type:", AutoSize = true }, 0, 0);
            layout.Controls.Add(m_cboType, 1, 0);
            layout.Controls.Add(new Label { Text = "Entry:", AutoSize = true }, 0, 1);
            layout.Controls.Add(m_txtEntry, 1, 1);
            layout.Controls.Add(new Label { Text = "Note:", AutoSize = true }, 0, 2);
            layout.Controls.Add(m_txtNote, 1, 2);
            layout.Controls.Add(m_chkSecret, 1, 3);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { m_btnCancel, m_btnOk, m_btnDelete });
            Controls.Add(layout);
            Controls.Add(buttons);
            AcceptButton = m_btnOk;
            CancelButton = m_btnCancel;

            // The type list is read from the basic data cache once per dialog. btnOk_Click reads
            // the selection back with as, so with nothing selected the entry's type becomes null.
            m_cboType.Items.AddRange(ts_evt.BasicCache.GetData_C<ts_DataKomTyp_C>(ts_BasicData.bType_PersKTyp).Cast<object>().ToArray());
            m_btnOk.Click += btnOk_Click;
            // btnOk_Click writes the values onto the entry before Save, so after a failed save
            // they stay on the entry. Rejecting the changes here reverts them when the user gives
            // up, and the Cancel button's DialogResult closes the dialog.
            m_btnCancel.Click += (sender, e) => m_entry.RejectChanges();
            m_btnDelete.Click += btnDelete_Click;
        }

        /// <summary>The entry shown; a locked entry can only be looked at.</summary>
        public ts_DataKom CommunicationEntry
        {
            get { return m_entry; }
            set
            {
                m_entry = value;
                m_cboType.SelectedItem = value.PersKTyp;
                m_txtEntry.Text = value.Eintrag;
                m_txtNote.Text = value.Bemerkung;
                m_chkSecret.Checked = value.IsSecret;
                m_cboType.Enabled = !value.IsLocked;
                m_txtEntry.ReadOnly = value.IsLocked;
                m_txtNote.ReadOnly = value.IsLocked;
                // The secret flag needs both an unlocked entry and the permission for secrets.
                // Cancel is the one button left enabled in every case.
                m_chkSecret.Enabled = !value.IsLocked && value.HasPermissionForSecret();
                m_btnOk.Enabled = !value.IsLocked;
                m_btnDelete.Enabled = !value.IsLocked;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The entry text is trimmed and the note is kept as typed.
            m_entry.PersKTyp = m_cboType.SelectedItem as ts_DataKomTyp;
            m_entry.Eintrag = m_txtEntry.Text.Trim();
            m_entry.Bemerkung = m_txtNote.Text;
            m_entry.IsSecret = m_chkSecret.Checked;

            string message;
            // A failed save shows the message and leaves the dialog open so the values can be
            // corrected. Only a successful save sets OK and closes. The OK button has no
            // DialogResult of its own, so Enter through AcceptButton takes this same path.
            if (!m_entry.Save(out message))
            {
                Dependency.Resolve<IMessageService>().ShowError(message);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Any answer but Yes leaves both the entry and the dialog untouched.
            if (Dependency.Resolve<IMessageService>().AskYesNoQuestion(Resources.CommunicationEditDialog_DeleteQuestion) != MessageServiceResult.Yes)
                return;

            m_entry.Delete();
            // Yes, not OK, keeps this result apart from a save.
            DialogResult = DialogResult.Yes;
        }
    }
}
