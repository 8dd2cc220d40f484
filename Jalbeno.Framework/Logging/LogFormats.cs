namespace Jalbeno.Framework.Logging
{
    /// <summary>How ts_Logging writes an entry.</summary>
    public enum LogFormats
    {
        Text,
        Html
    }
}
