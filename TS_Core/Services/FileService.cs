/*
 * Shows a save or open dialog and, unless it is canceled, passes the chosen path to the caller's
 * action through Run. Run repeats the action while the user answers Retry to an I/O or access
 * error, and otherwise reports Failed; any other exception passes to the caller.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Jalbeno.Core.Services
{
    /// <summary>The IFileService registered by the program start: the file dialogs of Windows; an error is shown (and retried when asked).</summary>
    public class FileService : IFileService
    {
        public FileOperationResult SaveAs(string suggestedName, Action<string> save, FileErrorAction errorAction, string filter, bool overwritePrompt)
        {
            using (var dialog = new SaveFileDialog { FileName = suggestedName, Filter = filter, OverwritePrompt = overwritePrompt })
            {
                // Canceling returns Canceled without calling the action.
                if (dialog.ShowDialog() != DialogResult.OK)
                    return FileOperationResult.Canceled;
                return Run(save, dialog.FileName, errorAction);
            }
        }

        public FileOperationResult Open(Action<string> load, FileErrorAction errorAction, string filter)
        {
            using (var dialog = new OpenFileDialog { Filter = filter, CheckFileExists = true })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return FileOperationResult.Canceled;
                return Run(load, dialog.FileName, errorAction);
            }
        }

        private static FileOperationResult Run(Action<string> action, string fileName, FileErrorAction errorAction)
        {
            // Ends only on success or on an answer other than Retry.
            while (true)
            {
                try
                {
                    action(fileName);
                    return FileOperationResult.OK;
                }
                catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException)
                {
                    // Only FileErrorAction.Retry offers a Retry button; with OK, as with Cancel,
                    // the loop ends after the first error.
                    MessageBoxButtons buttons = errorAction == FileErrorAction.Retry ? MessageBoxButtons.RetryCancel : MessageBoxButtons.OK;
                    if (MessageBox.Show(exception.Message, fileName, buttons, MessageBoxIcon.Error) != DialogResult.Retry)
                        return FileOperationResult.Failed;
                }
            }
        }
    }
}
