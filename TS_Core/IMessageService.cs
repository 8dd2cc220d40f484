namespace Jalbeno.Core
{
    /// <summary>Shows messages to the user.</summary>
    public interface IMessageService
    {
        void ShowError(string message);

        void ShowWarning(string message);

        void ShowInformation(string message);

        MessageServiceResult AskYesNoQuestion(string message);

        void ShowError(string message, System.Exception exception);

        void ShowError(string message, string caption);

        void ShowWarning(string message, string caption);

        /// <summary>A question with a warning: Yes or No.</summary>
        MessageServiceResult AskYesNoWarning(string message);

        /// <summary>The message with the exception's details to look into.</summary>
        void ShowErrorWithDetails(string message, System.Exception exception);

        TaskDialogResult ShowTaskDialog(TaskDialogParameters parameters);
    }
}
