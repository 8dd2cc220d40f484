using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Jalbeno.Framework.Forms.TaskDialog
{
    /// <summary>
    /// A task dialog drawn with Windows Forms: title, main instruction, content, a button per command
    /// (the command buttons parted by '|'; choosing one closes the dialog with OK and sets
    /// CommandButtonResult to its index) and the common buttons.
    /// </summary>
    public static class cTaskDialog
    {
        /// <summary>Whether the dialog is drawn by the program instead of the system's (it always is here).</summary>
        public static bool ForceEmulationMode { get; set; }

        /// <summary>The index of the command button chosen last; -1 when none was.</summary>
        public static int CommandButtonResult { get; private set; }

        public static DialogResult ShowTaskDialogBox(string title, string mainInstruction, string content, string expandedInfo, string footer,
            string verificationText, string radioButtons, string commandButtons, eTaskDialogButtons buttons, eSysIcons mainIcon, eSysIcons footerIcon, bool? defaultVerification)
        {
            CommandButtonResult = -1;
            using (var form = new Form { Text = title, ClientSize = new Size(440, 160), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
            {
                var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true, Padding = new Padding(8) };
                panel.Controls.Add(new Label { Text = mainInstruction, AutoSize = true, MaximumSize = new Size(420, 0), Font = new Font(form.Font, FontStyle.Bold) });
                if (!string.IsNullOrEmpty(content))
                    panel.Controls.Add(new Label { Text = content, AutoSize = true, MaximumSize = new Size(420, 0) });
                string[] commands = (commandButtons ?? string.Empty).Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < commands.Length; i++)
                {
                    int index = i;
                    var command = new Button { Text = commands[i], AutoSize = true, MinimumSize = new Size(400, 0), TextAlign = ContentAlignment.MiddleLeft };
                    command.Click += (sender, e) =>
                    {
                        CommandButtonResult = index;
                        form.DialogResult = DialogResult.OK;
                    };
                    panel.Controls.Add(command);
                }
                var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
                if ((buttons & eTaskDialogButtons.Cancel) != 0)
                    bar.Controls.Add(new Button { Text = "Cancel", DialogResult = DialogResult.Cancel });
                if ((buttons & eTaskDialogButtons.No) != 0)
                    bar.Controls.Add(new Button { Text = "No", DialogResult = DialogResult.No });
                if ((buttons & eTaskDialogButtons.Yes) != 0)
                    bar.Controls.Add(new Button { Text = "Yes", DialogResult = DialogResult.Yes });
                if ((buttons & eTaskDialogButtons.OK) != 0 && commands.Length == 0)
                    bar.Controls.Add(new Button { Text = "OK", DialogResult = DialogResult.OK });
                if ((buttons & eTaskDialogButtons.Close) != 0)
                    bar.Controls.Add(new Button { Text = "Close", DialogResult = DialogResult.Cancel });
                form.Controls.Add(panel);
                form.Controls.Add(bar);
                form.ClientSize = new Size(440, Math.Min(600, 90 + 30 * commands.Length + (string.IsNullOrEmpty(content) ? 0 : 40)));
                return form.ShowDialog();
            }
        }

        /// <summary>Asks for one of the commands (texts separated by "|"); the index of the chosen one, -1 when cancelled.</summary>
        public static int ShowCommandBox(string title, string mainInstruction, string content, string commandButtons, bool showCancelButton)
        {
            DialogResult result = ShowTaskDialogBox(title, mainInstruction, content, string.Empty, string.Empty, string.Empty, string.Empty, commandButtons,
                showCancelButton ? eTaskDialogButtons.Cancel : eTaskDialogButtons.None, eSysIcons.Information, eSysIcons.Information, null);
            return result == DialogResult.OK ? CommandButtonResult : -1;
        }
    }
}
