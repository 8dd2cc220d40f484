/*
 * Builds a dialog around task dialog content and routes button clicks back to it. Each button asks
 * the content for a result: None keeps the dialog open, and any other result becomes the dialog's
 * result. The content can relabel or enable the buttons through its change events, and learns the
 * final result when the form closes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Jalbeno.Core.Forms
{
    /// <summary>
    /// A dialog around a <see cref="ITaskDialogContent"/>: its symbol and instruction, its text, its control
    /// and OK and Cancel buttons with the content's texts, usable as the content says (OK of a
    /// <see cref="ctrlCheckObjects"/> runs the actions the checks chose).
    /// </summary>
    public class frmTaskDialogLayout : Form
    {
        private readonly ITaskDialogContent m_content;

        public frmTaskDialogLayout(ITaskDialogContent content)
        {
            m_content = content;
            content.Dialog = this;
            Control control = content.ContentControl;
            // A check list's own caption titles the window, and it gets neither the content text
            // nor the instruction label unless a symbol is set.
            Text = control is ctrlCheckObjects ? ((ctrlCheckObjects)control).Caption : content.Instruction;
            // The extra 40 leaves room for the button strip.
            ClientSize = new Size(control.Width, control.Height + 40);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            var btnOk = new Button { Name = "btnOk", Text = content.OkText ?? "OK", AutoSize = true };
            var btnCancel = new Button { Name = "btnCancel", Text = content.CancelText ?? "Cancel", AutoSize = true };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            // Right-to-left flow puts the first control added, Cancel, at the right edge with OK
            // to its left.
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            if (!string.IsNullOrEmpty(content.Content) && !(control is ctrlCheckObjects))
                Controls.Add(new Label { Dock = DockStyle.Top, Text = content.Content, AutoSize = false, Height = 32 });
            if (content.Symbol != null || (!string.IsNullOrEmpty(content.Instruction) && !(control is ctrlCheckObjects)))
                Controls.Add(new Label { Dock = DockStyle.Top, Text = content.Instruction, Image = content.Symbol, ImageAlign = ContentAlignment.MiddleLeft, TextAlign = ContentAlignment.MiddleRight, Height = 40, Font = new Font(Font, FontStyle.Bold) });
            // The buttons, added last, are docked first; the instruction label then goes on top,
            // the content text below it, and the content control fills the rest.
            Controls.Add(buttons);
            AcceptButton = btnOk;
            btnOk.Click += (s, e) => Close(content.OnOk());
            btnCancel.Click += (s, e) => Close(content.OnCancel());
            content.OkTextChanged += args =>
            {
                btnOk.Text = content.OkText ?? "OK";
                btnOk.Enabled = args.Enabled;
            };
            content.CancelChanged += args => btnCancel.Enabled = args.Enabled;
            ctrlCheckObjects checks = control as ctrlCheckObjects;
            if (checks != null)
                btnOk.Enabled = checks.IsOkEnabled;
            FormClosed += (s, e) => content.OnClose(DialogResult);
        }

        private void Close(DialogResult result)
        {
            if (result == DialogResult.None)
                return;
            // Setting DialogResult ends a modal ShowDialog; a form shown modelessly has to be
            // closed explicitly.
            DialogResult = result;
            if (!Modal)
                Close();
        }
    }
}
