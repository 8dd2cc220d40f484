using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.Framework
{
    /// <summary>An object of type T to confirm, with its description, messages and the objects it lists.</summary>
    public class CheckObject<T> : ICheckObjects
    {
        private IList<Message> m_messages = new List<Message>();
        private bool m_checked;

        public CheckObject(T obj, string description)
        {
            Object = obj;
            Description = description;
            CheckObjects = new List<ICheckObjects>();
        }

        public T Object { get; private set; }

        object ICheckObjects.Object
        {
            get { return Object; }
        }

        public string Description { get; private set; }

        public IList<Message> Messages
        {
            get { return m_messages; }
            set { m_messages = value ?? new List<Message>(); }
        }

        public IList<ICheckObjects> CheckObjects { get; private set; }

        /// <summary>A group is checked when all the objects it lists are; checking it checks them all.</summary>
        public bool Checked
        {
            get { return CheckObjects.Count > 0 ? CheckObjects.All(c => c.Checked) : m_checked; }
            set
            {
                m_checked = value;
                foreach (ICheckObjects child in CheckObjects)
                {
                    child.Checked = value;
                }
            }
        }

        public override string ToString()
        {
            return Description;
        }
    }
}
