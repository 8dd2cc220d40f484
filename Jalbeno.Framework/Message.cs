namespace Jalbeno.Framework
{
    /// <summary>A message of a given weight.</summary>
    public class Message
    {
        public Message(MessageType type, string text)
        {
            Type = type;
            Text = text;
        }

        public MessageType Type { get; private set; }

        public string Text { get; private set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
