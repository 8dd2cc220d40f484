namespace Jalbeno.Core
{
    /// <summary>Shows messages to the user.</summary>
    public interface IMessageService
    {
        void ShowError(string message);

        void ShowWarning(string message);

        void ShowInformation(string message);

        MessageServiceResult AskYesNoQuestion(string message);
    }
}
