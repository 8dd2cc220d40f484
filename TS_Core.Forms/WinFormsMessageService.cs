/*
 * Implements the program's message service with modal Windows Forms dialogs. Each dialog uses the
 * fixed caption unless one is passed and the icon that matches the kind of message, and button
 * results are mapped onto MessageServiceResult. The exception overloads add the exception's
 * message, or its full text, below the message. The top-most variants show on the desktop above
 * other windows, and two forms built in code serve as a typed-word confirmation and a simple task
 * dialog.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Framework;
using Jalbeno.Core.Forms;
using Jalbeno.Framework.Forms.TaskDialog;

namespace Jalbeno.Core
{
    /// <summary>Shows the messages as Windows Forms message boxes.</summary>
    public class WinFormsMessageService : IMessageService
    {
        private const string Caption = "Jalbeno";

        public void ShowError(string message)
        {
            MessageBox.Show(message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowWarning(string message)
        {
            MessageBox.Show(message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public void ShowInformation(string message)
        {
            MessageBox.Show(message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public MessageServiceResult AskYesNoQuestion(string message)
        {
            // Any result other than Yes maps to No.
            return MessageBox.Show(message, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
                ? MessageServiceResult.Yes
                : MessageServiceResult.No;
        }

        public MessageServiceResult AskYesNoQuestion(string message, string caption)
        {
            return MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
                ? MessageServiceResult.Yes
                : MessageServiceResult.No;
        }

        public MessageServiceResult AskYesNoCancelQuestion(string message)
        {
            // Closing the box or pressing Escape returns Cancel, which falls to the default
            // branch, as would any other result.
            switch (MessageBox.Show(message, Caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    return MessageServiceResult.Yes;
                case DialogResult.No:
                    return MessageServiceResult.No;
                default:
                    return MessageServiceResult.Cancel;
            }
        }

        public void ShowMessage(ServiceMessage message)
        {
            // Critical messages are shown as errors. Any type other than error, critical or
            // warning is shown as information.
            if (message.Type == MessageType.Error || message.Type == MessageType.Critical)
                ShowError(message.Description);
            else if (message.Type == MessageType.Warning)
                ShowWarning(message.Description);
            else
                ShowInformation(message.Description);
        }

        public MessageServiceResult AskYesNoWarning(string message)
        {
            return MessageBox.Show(message, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes
                ? MessageServiceResult.Yes
                : MessageServiceResult.No;
        }

        public void ShowWarningTopMost(string message)
        {
            // DefaultDesktopOnly shows the box on the active desktop with no owner window, above
            // other applications' windows.
            UiThread.Invoke(() => MessageBox.Show(message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly));
        }

        public MessageServiceResult AskYesNoQuestionTopMost(string message, string caption)
        {
            DialogResult result = UiThread.Invoke(() => MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly));
            return result == DialogResult.Yes ? MessageServiceResult.Yes : MessageServiceResult.No;
        }

        public void ShowError(string message, Exception exception)
        {
            // Only the exception's Message is appended, not its type or stack trace;
            // ShowErrorWithDetails shows those.
            ShowError(message + Environment.NewLine + Environment.NewLine + exception.Message);
        }

        public void ShowError(Exception exception)
        {
            ShowError(exception.Message);
        }

        public void ShowError(string message, string caption)
        {
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public MessageServiceResult AskYesNoCancelWarning(string message)
        {
            switch (MessageBox.Show(message, Caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
            {
                case DialogResult.Yes: return MessageServiceResult.Yes;
                case DialogResult.No: return MessageServiceResult.No;
                default: return MessageServiceResult.Cancel;
            }
        }

        public void ShowWarning(string message, string caption)
        {
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public void ShowErrorWithDetails(string message, Exception exception)
        {
            // Concatenating the exception uses its ToString, so the type, message, inner
            // exceptions and stack trace are all shown.
            ShowError(message + Environment.NewLine + Environment.NewLine + exception);
        }

        /// <summary>
        /// Returns true only when OK is chosen and the typed text, trimmed, equals the confirmation
        /// word ignoring case. For the word DELETE, typing " delete " confirms, while Cancel,
        /// closing the form or any other text returns false.
        /// </summary>
        public bool AskConfirmationQuestion(string question, string confirmationWord)
        {
            using (var form = new Form { Text = Caption, ClientSize = new Size(420, 130), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                var word = new TextBox { Location = new Point(12, 62), Width = 396 };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(252, 96) };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(333, 96) };
                // The label shows the question with the confirmation word on the next line, so the
                // user sees what to type.
                form.Controls.AddRange(new Control[] { new Label { Text = question + Environment.NewLine + confirmationWord, Location = new Point(12, 9), Size = new Size(396, 48) }, word, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                return form.ShowDialog() == DialogResult.OK && string.Equals(word.Text.Trim(), confirmationWord, StringComparison.CurrentCultureIgnoreCase);
            }
        }

        /// <summary>The instructions above a list of the command buttons, with OK and Cancel as Buttons asks.</summary>
        public TaskDialogResult ShowTaskDialog(TaskDialogParameters parameters)
        {
            using (var form = new Form { Text = parameters.Title ?? Caption, ClientSize = new Size(420, 240), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                var commands = new ListBox { Dock = DockStyle.Fill };
                // The command buttons arrive as one string separated by '|', with empty entries
                // dropped. "Save|Discard||" gives two commands, and a null string gives none.
                commands.Items.AddRange((parameters.CommandButtons ?? string.Empty).Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Cast<object>().ToArray());
                // The first command is chosen until another is, as a task dialog's first command button is its default.
                if (commands.Items.Count > 0)
                    commands.SelectedIndex = 0;
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
                // The flow runs right to left, so Cancel, added first, ends up rightmost with OK
                // to its left. With neither flag set, the form can only be closed.
                if ((parameters.Buttons & eTaskDialogButtons.Cancel) != 0)
                    buttons.Controls.Add(new Button { Text = "Cancel", DialogResult = DialogResult.Cancel });
                if ((parameters.Buttons & eTaskDialogButtons.OK) != 0)
                    buttons.Controls.Add(new Button { Text = "OK", DialogResult = DialogResult.OK });
                form.Controls.AddRange(new Control[] { commands, new Label { Dock = DockStyle.Top, Height = 40, Text = parameters.MainInstructions }, buttons });
                DialogResult result = form.ShowDialog();
                // Anything other than OK, including closing the form, is reported as Cancel.
                // CommandButtonResult is the index of the chosen row, or -1 when there were no
                // commands.
                return new TaskDialogResult
                {
                    DialogResult = result == DialogResult.OK ? MessageServiceResult.OK : MessageServiceResult.Cancel,
                    CommandButtonResult = commands.SelectedIndex
                };
            }
        }

        public void ShowInformation(string message, string caption)
        {
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void ShowError(string message, string caption, Exception exception)
        {
            ShowError(message + Environment.NewLine + Environment.NewLine + exception.Message, caption);
        }
    }
}
