namespace Jalbeno.Core
{
    /// <summary>The answer to a question of the message service.</summary>
    public enum MessageServiceResult
    {
        Yes,
        No
    }
}
