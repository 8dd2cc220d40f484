/*
 * A modal picker that lists the given items, shown by their ToString, and reports the selected
 * one. The OK button closes with OK whether or not anything is selected, so Selected may be null
 * even after OK. A double click closes only when an item is selected.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Jalbeno.Perso.Forms.BedarfsPlan
{
    /// <summary>Lets the user choose one of the items (double click or OK).</summary>
    public class frmListBox : Form
    {
        private readonly ListBox m_lstItems = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        public frmListBox(string caption, string description, object[] items)
        {
            Text = caption;
            ClientSize = new Size(320, 340);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            var lblDescription = new Label { Dock = DockStyle.Top, Height = 34, Text = description };
            // DialogResult is set on the button, so pressing OK or Enter closes at once, also with
            // no selection.
            var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = Properties.Resources.Cancel, DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });
            // The list is added first, so it is docked last and fills what the description and the
            // buttons leave.
            Controls.AddRange(new Control[] { m_lstItems, buttons, lblDescription });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            m_lstItems.Items.AddRange(items);
            m_lstItems.DoubleClick += (s, e) =>
            {
                if (m_lstItems.SelectedItem == null)
                    return;
                DialogResult = DialogResult.OK;
                Close();
            };
        }

        /// <summary>The item chosen; null when none is.</summary>
        public object Selected
        {
            get { return m_lstItems.SelectedItem; }
        }
    }
}
