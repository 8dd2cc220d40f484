using System.Drawing;
using System.Windows.Forms;

namespace Jalbeno.Core.Forms
{
    /// <summary>A dialog around a <see cref="ctrlCheckObjects"/>: its caption, the list and OK and Cancel buttons as the list allows; OK runs the actions the checks chose.</summary>
    public class frmTaskDialogLayout : Form
    {
        public frmTaskDialogLayout(ctrlCheckObjects content)
        {
            Text = content.Caption;
            ClientSize = new Size(content.Width, content.Height + 40);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            var btnOk = new Button { Name = "btnOk", DialogResult = DialogResult.OK, AutoSize = true };
            var btnCancel = new Button { Name = "btnCancel", Text = content.CancelText ?? "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });
            content.Dock = DockStyle.Fill;
            Controls.AddRange(new Control[] { content, buttons });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            OkChangeEventHandler update = args =>
            {
                btnOk.Text = content.OKText;
                btnOk.Enabled = content.IsOkEnabled;
            };
            content.OkTextChanged += update;
            update(new OkChangeEventArgs(content.IsOkEnabled));
            // Confirming runs the actions the checks chose.
            btnOk.Click += (s, e) => content.PerformActions();
        }
    }
}
