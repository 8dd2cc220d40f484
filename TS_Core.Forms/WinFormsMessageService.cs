using System.Windows.Forms;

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
            return MessageBox.Show(message, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
                ? MessageServiceResult.Yes
                : MessageServiceResult.No;
        }
    }
}
