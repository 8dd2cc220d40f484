using System.Collections.Generic;

namespace Jalbeno.Framework
{
    /// <summary>The objects of a check (for example the rows deleted with a contract) with their caption and messages.</summary>
    public class CheckObject<T> : ICheckObjects
    {
        public CheckObject(T data, string text)
            : this(data, text, false)
        {
        }

        public CheckObject(T data, string text, bool isChecked)
            : this(data, text, isChecked, new List<Message>())
        {
        }

        public CheckObject(T data, string text, bool isChecked, IList<Message> messages)
        {
            Data = data;
            Text = text;
            Checked = isChecked;
            Messages = messages;
            CheckObjects = new List<ICheckObjects>();
        }

        public T Data { get; private set; }

        public string Text { get; set; }

        public bool Checked { get; set; }

        public IList<Message> Messages { get; set; }

        public IList<ICheckObjects> CheckObjects { get; private set; }

        /// <summary>What choosing (checking) the object does, for the user.</summary>
        public string TrueText { get; set; }

        /// <summary>What leaving the object unchecked does, for the user.</summary>
        public string FalseText { get; set; }

        /// <summary>Runs when the user confirms with the object checked.</summary>
        public event PerformActionEventHandler<T> PerformApply;

        /// <summary>Runs when the user confirms with the object unchecked.</summary>
        public event PerformActionEventHandler<T> PerformReject;

        public void AddInfo(string text)
        {
            Messages.Add(new Message(MessageType.information, text));
        }

        public void AddWarning(string text)
        {
            Messages.Add(new Message(MessageType.Warning, text));
        }

        /// <summary>Applies (checked) or rejects (unchecked) the object and the objects checked with it; false when one failed.</summary>
        public bool Perform()
        {
            PerformActionEventHandler<T> handler = Checked ? PerformApply : PerformReject;
            bool result = handler == null || handler(this, new PerformActionEventArgs<T>(Data));
            foreach (ICheckObjects child in CheckObjects)
            {
                result &= child.Perform();
            }
            return result;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
