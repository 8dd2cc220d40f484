namespace Jalbeno.Core
{
    /// <summary>Shows messages to the user.</summary>
    public interface IMessageService
    {
        void ShowError(string message);

        void ShowWarning(string message);

        void ShowInformation(string message);

        MessageServiceResult AskYesNoQuestion(string message);

        /// <summary>Asks a yes/no question that warns of a consequence.</summary>
        MessageServiceResult AskYesNoWarning(string message);

        void ShowError(string message, System.Exception exception);

        /// <summary>Shows the exception's message as an error.</summary>
        void ShowError(System.Exception exception);

        void ShowError(string message, string caption);

        /// <summary>The message with the exception's details to look into.</summary>
        void ShowErrorWithDetails(string message, System.Exception exception);

        TaskDialogResult ShowTaskDialog(TaskDialogParameters parameters);
    }
}
