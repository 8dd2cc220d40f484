/*
 * Builds each task dialog as a WinForms form at run time. The form shows a bold main instruction,
 * the optional content and expanded text, one wide button per command, the common buttons chosen
 * by flags and an optional footer. Choosing a command stores its index in the static
 * CommandButtonResult and closes the form with OK, and ShowCommandBox reads that index back.
 * Because the result lives in one static property, it holds only the last dialog's choice.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Jalbeno.Framework.Forms.TaskDialog
{
    /// <summary>
    /// Task dialogs, shown as the program's own form: a main instruction, a text, command buttons
    /// (given as "first|second") and the common buttons. CommandButtonResult tells the command
    /// button chosen (-1 for none).
    /// </summary>
    public static class cTaskDialog
    {
        /// <summary>Kept for the callers; the dialog is always the program's own form.</summary>
        public static bool ForceEmulationMode { get; set; }

        public static int CommandButtonResult { get; private set; }

        public static DialogResult ShowTaskDialogBox(string title, string mainInstruction, string content, string expandedInfo, string footer,
            string verificationText, string radioButtons, string commandButtons, eTaskDialogButtons buttons, eSysIcons mainIcon, eSysIcons footerIcon, bool topMost)
        {
            // Reset first so that closing the dialog any other way leaves -1.
            CommandButtonResult = -1;
            using (var form = new Form { Text = title, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, StartPosition = FormStartPosition.CenterParent, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, TopMost = topMost })
            {
                var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(8), Dock = DockStyle.Fill };
                var instruction = new Label { Text = mainInstruction, AutoSize = true, MaximumSize = new Size(400, 0) };
                instruction.Font = new Font(instruction.Font.FontFamily, 11, FontStyle.Bold);
                panel.Controls.Add(instruction);
                foreach (string text in new[] { content, expandedInfo }.Where(t => !string.IsNullOrEmpty(t)))
                    panel.Controls.Add(new Label { Text = text, AutoSize = true, MaximumSize = new Size(400, 0) });
                // Empty parts are dropped, so "A||B" gives two buttons, with indexes 0 and 1.
                string[] commands = (commandButtons ?? string.Empty).Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < commands.Length; i++)
                {
                    // Each iteration needs its own copy; a lambda capturing the shared loop
                    // variable would store the final count for every button.
                    int index = i;
                    var command = new Button { Text = commands[i], AutoSize = true, MinimumSize = new Size(300, 0), TextAlign = ContentAlignment.MiddleLeft };
                    command.Click += (sender, e) =>
                    {
                        CommandButtonResult = index;
                        // Setting DialogResult on the modal form closes it and makes ShowDialog
                        // return OK.
                        form.DialogResult = DialogResult.OK;
                    };
                    panel.Controls.Add(command);
                }
                var buttonPanel = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
                // The first button added sits at the right, so the buttons shown read OK, Close,
                // Yes, No, Cancel from the left.
                AddButton(buttonPanel, buttons, eTaskDialogButtons.Cancel, "Cancel", DialogResult.Cancel);
                AddButton(buttonPanel, buttons, eTaskDialogButtons.No, "No", DialogResult.No);
                AddButton(buttonPanel, buttons, eTaskDialogButtons.Yes, "Yes", DialogResult.Yes);
                // Close returns Cancel, the same result as the Cancel button.
                AddButton(buttonPanel, buttons, eTaskDialogButtons.Close, "Close", DialogResult.Cancel);
                // OK is left out when commands exist, so with commands an OK result always means a
                // command was chosen.
                if (commands.Length == 0)
                    AddButton(buttonPanel, buttons, eTaskDialogButtons.OK, "OK", DialogResult.OK);
                panel.Controls.Add(buttonPanel);
                if (!string.IsNullOrEmpty(footer))
                    panel.Controls.Add(new Label { Text = footer, AutoSize = true, MaximumSize = new Size(400, 0) });
                form.Controls.Add(panel);
                return form.ShowDialog();
            }
        }

        /// <summary>Asks for one of the commands (texts separated by "|"); the index of the chosen one, -1 when cancelled.</summary>
        public static int ShowCommandBox(string title, string mainInstruction, string content, string commandButtons, bool showCancelButton)
        {
            DialogResult result = ShowTaskDialogBox(title, mainInstruction, content, string.Empty, string.Empty, string.Empty, string.Empty, commandButtons,
                showCancelButton ? eTaskDialogButtons.Cancel : eTaskDialogButtons.None, eSysIcons.Information, eSysIcons.Information, false);
            // Cancel, Close or closing the window gives -1 rather than the stored index.
            return result == DialogResult.OK ? CommandButtonResult : -1;
        }

        private static void AddButton(FlowLayoutPanel panel, eTaskDialogButtons buttons, eTaskDialogButtons button, string text, DialogResult result)
        {
            // A button is shown only when all bits of its flag are set in buttons.
            if ((buttons & button) == button)
                panel.Controls.Add(new Button { Text = text, DialogResult = result });
        }
    }
}
