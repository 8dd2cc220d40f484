namespace Jalbeno.Framework
{
    /// <summary>The weight of a message shown with a checked object.</summary>
    public enum MessageType
    {
        Information = 0,
        Warning = 1,
        Error = 2
    }
}
