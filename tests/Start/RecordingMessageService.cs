using System.Collections.Generic;
using Jalbeno.Core;

namespace Jalbeno.Tests.Start
{
    /// <summary>A message service for tests: notes every message and answers questions with No.</summary>
    public class RecordingMessageService : IMessageService
    {
        public readonly List<string> Messages = new List<string>();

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

        public MessageServiceResult AskYesNoQuestion(string message)
        {
            Messages.Add(message);
            return MessageServiceResult.No;
        }
    }
}
