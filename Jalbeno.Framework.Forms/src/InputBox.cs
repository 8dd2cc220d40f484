using System.Drawing;
using System.Windows.Forms;

namespace Jalbeno.Framework.Forms
{
    /// <summary>Asks the user for one line of text (of at most maxLength characters, hidden for a password).</summary>
    public class InputBox : Form
    {
        private readonly TextBox m_text;

        public InputBox(string defaultText, string prompt, string caption, int maxLength, bool password = false)
        {
            Text = caption;
            ClientSize = new Size(360, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            m_text = new TextBox { Text = defaultText, Location = new Point(12, 32), Width = 336, MaxLength = maxLength, UseSystemPasswordChar = password };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(192, 66) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(273, 66) };
            Controls.AddRange(new Control[] { new Label { Text = prompt, Location = new Point(12, 9), AutoSize = true }, m_text, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>The text the user entered.</summary>
        public string TextValue
        {
            get { return m_text.Text; }
        }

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
            using (var form = new InputBox(defaultText, prompt, caption, short.MaxValue))
            {
                cancelClicked = form.ShowDialog() != DialogResult.OK;
                return cancelClicked ? defaultText : form.TextValue;
            }
        }
    }
}
