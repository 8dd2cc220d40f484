using Jalbeno.Framework;

namespace Jalbeno.Core
{
    /// <summary>A message a service hands back to be shown: its kind and its text.</summary>
    public struct ServiceMessage
    {
        public ServiceMessage(MessageType type, string description)
            : this()
        {
            Type = type;
            Description = description;
        }

        public MessageType Type { get; private set; }

        public string Description { get; private set; }
    }
}
