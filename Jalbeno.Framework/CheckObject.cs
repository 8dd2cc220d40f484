using System.Collections.Generic;

namespace Jalbeno.Framework
{
    /// <summary>The objects of a check (for example the rows deleted with a contract) with their caption and messages.</summary>
    public class CheckObject<T> : ICheckObjects
    {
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
    }
}
