/*
 * A dialog showing a SendMailAccount in a property grid, with OK and Cancel setting the dialog
 * result.
 */
using System.Drawing;
using System.Windows.Forms;
using Jalbeno.Core.Mailing;

namespace Jalbeno.Core.Forms.Email
{
    /// <summary>Edits a mail account in place (its properties in a grid); OK or Cancel closes.</summary>
    public class EmailAccountDialog : Form
    {
        private readonly PropertyGrid m_grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, HelpVisible = false };

        public EmailAccountDialog()
        {
            Text = "Mail account";
            ClientSize = new Size(380, 300);
            StartPosition = FormStartPosition.CenterParent;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.AddRange(new Control[] { m_grid, buttons });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public SendMailAccount Account
        {
            // Null until set. The grid writes edits straight into this object, so Cancel undoes
            // nothing; EmailAccountControl passes a copy, which Cancel then leaves unused.
            get { return (SendMailAccount)m_grid.SelectedObject; }
            set { m_grid.SelectedObject = value; }
        }
    }
}
