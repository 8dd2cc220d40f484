using System.Drawing;
using System.Windows.Forms;

namespace Jalbeno.Framework.Forms
{
    /// <summary>Asks the user for one line of text.</summary>
    public static class InputBox
    {
        /// <summary>Shows the prompt with the default text; null when the user cancelled.</summary>
        public static string ShowInputBox(string defaultText, string prompt, string caption)
        {
            bool cancelClicked;
            string text = ShowInputBox(defaultText, prompt, caption, out cancelClicked);
            return cancelClicked ? null : text;
        }

        /// <summary>Shows the prompt with the default text; cancelClicked tells whether the user cancelled (then the default comes back).</summary>
        public static string ShowInputBox(string defaultText, string prompt, string caption, out bool cancelClicked)
        {
            using (var form = new Form { Text = caption, ClientSize = new Size(360, 100), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                var text = new TextBox { Text = defaultText, Location = new Point(12, 32), Width = 336 };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(192, 66) };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(273, 66) };
                form.Controls.AddRange(new Control[] { new Label { Text = prompt, Location = new Point(12, 9), AutoSize = true }, text, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                cancelClicked = form.ShowDialog() != DialogResult.OK;
                return cancelClicked ? defaultText : text.Text;
            }
        }
    }
}
