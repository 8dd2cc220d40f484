/*
 * Shows a log text read-only in a scrolling box that keeps long lines unwrapped, above one Close
 * button; callers set Log before showing the window.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Jalbeno.Contact.Forms.Import
{
    /// <summary>Shows the log of a contact import (what each line of the file did).</summary>
    public class ImportResultDialog : Form
    {
        private readonly TextBox m_log = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };

        public ImportResultDialog()
        {
            Text = "Import";
            Size = new Size(600, 400);
            StartPosition = FormStartPosition.CenterParent;
            var close = new Button { Text = "Close", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(m_log);
            // The log is added before the bottom-docked button, so docking lays out the button
            // first and the log fills only what is left.
            Controls.Add(close);
            AcceptButton = close;
            CancelButton = close;
        }

        /// <summary>The log shown.</summary>
        public string Log
        {
            get { return m_log.Text; }
            set { m_log.Text = value; }
        }
    }
}
