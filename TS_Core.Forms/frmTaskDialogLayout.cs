using System.Windows.Forms;

namespace Jalbeno.Core.Forms
{
    /// <summary>A dialog around a control with OK and Cancel.</summary>
    public class frmTaskDialogLayout : Form
    {
        public frmTaskDialogLayout(Control content)
        {
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            content.Dock = DockStyle.Fill;
            Controls.Add(content);
            Controls.Add(buttons);
            ClientSize = new System.Drawing.Size(content.Width, content.Height + buttons.Height);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            AcceptButton = ok;
            CancelButton = cancel;
            Text = content.Text;
        }
    }
}
