namespace Jalbeno.Core
{
    /// <summary>Shows messages to the user.</summary>
    public interface IMessageService
    {
        void ShowError(string message);

        void ShowWarning(string message);

        void ShowInformation(string message);

        MessageServiceResult AskYesNoQuestion(string message);

        MessageServiceResult AskYesNoQuestion(string message, string caption);

        /// <summary>A question answered by yes, no or cancel.</summary>
        MessageServiceResult AskYesNoCancelQuestion(string message);

        /// <summary>Shows the message as its kind says (error, warning or information).</summary>
        void ShowMessage(ServiceMessage message);

        /// <summary>A yes/no question with a warning sign.</summary>
        MessageServiceResult AskYesNoWarning(string message);

        /// <summary>A warning above the windows of all programs (for calls from another program).</summary>
        void ShowWarningTopMost(string message);

        /// <summary>A question above the windows of all programs (for calls from another program).</summary>
        MessageServiceResult AskYesNoQuestionTopMost(string message, string caption);

        void ShowError(string message, System.Exception exception);

        /// <summary>Shows the exception's message as an error.</summary>
        void ShowError(System.Exception exception);

        void ShowError(string message, string caption);

        void ShowWarning(string message, string caption);

        /// <summary>The message with the exception's details to look into.</summary>
        void ShowErrorWithDetails(string message, System.Exception exception);

        TaskDialogResult ShowTaskDialog(TaskDialogParameters parameters);

        /// <summary>Asks the question; true when the user confirms it by typing the confirmation word.</summary>
        bool AskConfirmationQuestion(string question, string confirmationWord);

        void ShowInformation(string message, string caption);

        /// <summary>Asks yes, no or cancel, with a warning sign.</summary>
        MessageServiceResult AskYesNoCancelWarning(string message);

        /// <summary>The message with the exception's message, under the caption.</summary>
        void ShowError(string message, string caption, System.Exception exception);
    }
}
