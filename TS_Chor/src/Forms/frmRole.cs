/*
 * A modal editor bound to one role instance. The constructor copies Rolle, Pos, Anzahl and StdVst
 * into controls, and OK writes them back to that same instance and calls Save. Cancel closes
 * without writing anything. If Save fails, the values stay written to the object and the dialog
 * stays open with the message.
 */
using System;
using System.Windows.Forms;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Chor.Forms
{
    /// <summary>Edits a role of a production's department cast: its name, position, number of persons and whether it is in the performance; OK saves it.</summary>
    public class frmRole : Form
    {
        private readonly ts_DataBesetzungStd m_role;
        private readonly TableLayoutPanel pnlFields = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
        private readonly TextBox txtName = new TextBox { Dock = DockStyle.Fill };
        /// <summary>
        /// Both fields accept 0 to 9999, and the default zero decimals keep the values whole.
        /// </summary>
        private readonly NumericUpDown nudPosition = new NumericUpDown { Maximum = 9999 };
        private readonly NumericUpDown nudCount = new NumericUpDown { Maximum = 9999 };
        private readonly CheckBox chkInPerformance = new CheckBox { Text = "In performance" };
        private readonly FlowLayoutPanel pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        private readonly Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        private readonly Button btnOK = new Button { Text = "OK" };

        public frmRole(ts_DataBesetzungStd role)
        {
            m_role = role;
            Text = "Role";
            StartPosition = FormStartPosition.CenterParent;
            Width = 360;
            Height = 220;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            pnlFields.Controls.Add(new Label { Text = "Name", AutoSize = true }, 0, 0);
            pnlFields.Controls.Add(txtName, 1, 0);
            pnlFields.Controls.Add(new Label { Text = "Position", AutoSize = true }, 0, 1);
            pnlFields.Controls.Add(nudPosition, 1, 1);
            pnlFields.Controls.Add(new Label { Text = "Persons", AutoSize = true }, 0, 2);
            pnlFields.Controls.Add(nudCount, 1, 2);
            pnlFields.Controls.Add(chkInPerformance, 1, 3);
            pnlButtons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            Controls.AddRange(new Control[] { pnlFields, pnlButtons });
            txtName.Text = role.Rolle;
            // Value throws outside Minimum and Maximum, so the values are clamped. For example,
            // Pos -3 shows as 0 and 12000 as 9999, and OK writes back the clamped value.
            nudPosition.Value = Math.Max(0, Math.Min(9999, role.Pos));
            nudCount.Value = Math.Max(0, Math.Min(9999, role.Anzahl));
            // Any StdVst other than Ja shows as unchecked, and OK then stores Nein.
            chkInPerformance.Checked = role.StdVst == eInVst.Ja;
            btnOK.Click += btnOK_Click;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            m_role.Rolle = txtName.Text;
            // The values are whole numbers between 0 and 9999, so the cast to int loses nothing.
            m_role.Pos = (int)nudPosition.Value;
            m_role.Anzahl = (int)nudCount.Value;
            m_role.StdVst = chkInPerformance.Checked ? eInVst.Ja : eInVst.Nein;
            string message;
            if (!m_role.Save(out message))
            {
                // The message box takes the form's caption as its title.
                MessageBox.Show(this, message, Text);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
