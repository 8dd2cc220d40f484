/*
 * Records, in call order, the text of every message the program shows or asks, so tests can check
 * them afterwards. Every yes/no or yes/no/cancel question returns Answer, the task dialog returns
 * Cancel, and confirmation questions return false. The overloads drop captions and exceptions,
 * keeping only the message text.
 */
using System.Collections.Generic;
using Jalbeno.Core;

namespace Jalbeno.Tests.Start
{
    /// <summary>A message service for tests: notes every message and answers questions with Answer (No unless set).</summary>
    public class RecordingMessageService : IMessageService
    {
        /// <summary>
        /// The list is never replaced, so a test may hold it and read it after the run.
        /// </summary>
        public readonly List<string> Messages = new List<string>();

        /// <summary>
        /// Set by an object initializer before the program starts, as the IPC test does with Yes.
        /// </summary>
        public MessageServiceResult Answer = MessageServiceResult.No;

        public void ShowError(string message)
        {
            Messages.Add(message);
        }

        public void ShowWarning(string message)
        {
            Messages.Add(message);
        }

        public void ShowInformation(string message)
        {
            Messages.Add(message);
        }

        public void ShowError(string message, System.Exception exception)
        {
            Messages.Add(message);
        }

        public void ShowError(System.Exception exception)
        {
            // With no message text given, the exception's Message is recorded instead.
            Messages.Add(exception.Message);
        }

        public void ShowError(string message, string caption)
        {
            Messages.Add(message);
        }

        public void ShowWarning(string message, string caption)
        {
            Messages.Add(message);
        }

        public void ShowErrorWithDetails(string message, System.Exception exception)
        {
            Messages.Add(message);
        }

        /// <summary>Notes the instructions and answers Cancel.</summary>
        public TaskDialogResult ShowTaskDialog(TaskDialogParameters parameters)
        {
            Messages.Add(parameters.MainInstructions);
            // Cancel is returned whatever buttons the parameters offer.
            return new TaskDialogResult { DialogResult = MessageServiceResult.Cancel, CommandButtonResult = -1 };
        }

        public MessageServiceResult AskYesNoQuestion(string message, string caption)
        {
            Messages.Add(message);
            return Answer;
        }

        public MessageServiceResult AskYesNoCancelQuestion(string message)
        {
            Messages.Add(message);
            return Answer;
        }

        public void ShowMessage(ServiceMessage message)
        {
            // Only the Description of a service message is recorded.
            Messages.Add(message.Description);
        }

        public bool AskConfirmationQuestion(string question, string confirmationWord)
        {
            Messages.Add(question);
            // Returns false whatever Answer holds.
            return false;
        }

        public MessageServiceResult AskYesNoQuestion(string message)
        {
            Messages.Add(message);
            return Answer;
        }

        public MessageServiceResult AskYesNoCancelWarning(string message)
        {
            // The warning and topmost variants go through AskYesNoQuestion, so they are recorded
            // and answered with Answer too.
            return AskYesNoQuestion(message);
        }

        public MessageServiceResult AskYesNoWarning(string message)
        {
            return AskYesNoQuestion(message);
        }

        public void ShowWarningTopMost(string message)
        {
            Messages.Add(message);
        }

        public MessageServiceResult AskYesNoQuestionTopMost(string message, string caption)
        {
            return AskYesNoQuestion(message);
        }

        public void ShowInformation(string message, string caption)
        {
            Messages.Add(message);
        }

        public void ShowError(string message, string caption, System.Exception exception)
        {
            Messages.Add(message);
        }
    }
}
