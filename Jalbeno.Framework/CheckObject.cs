using System.Collections.Generic;

namespace Jalbeno.Framework
{
    /// <summary>The objects of a check (for example the rows deleted with a contract) with their caption and messages.</summary>
    public class CheckObject<T> : ICheckObjects
    {
        /// <summary>A checked object.</summary>
        public CheckObject(T data, string text)
            : this(data, text, true)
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
        }

        public T Data { get; private set; }

        public string Text { get; private set; }

        public bool Checked { get; set; }

        public IList<Message> Messages { get; set; }

        /// <summary>What choosing (checking) the object does, for the user.</summary>
        public string TrueText { get; set; }

        /// <summary>What leaving the object unchecked does, for the user.</summary>
        public string FalseText { get; set; }

        /// <summary>Runs when the user confirms with the object checked.</summary>
        public event PerformActionEventHandler<T> PerformApply;

        /// <summary>Runs when the user confirms with the object unchecked.</summary>
        public event PerformActionEventHandler<T> PerformReject;

        /// <summary>Runs the action the check chose (apply when checked, else reject); false when it failed.</summary>
        public bool Perform()
        {
            PerformActionEventHandler<T> handler = Checked ? PerformApply : PerformReject;
            return handler == null || handler(this, new PerformActionEventArgs<T>(Data));
        }
    }
}
