namespace Jalbeno.Framework.Logging
{
    /// <summary>Kind of a log message.</summary>
    public enum LogTypes
    {
        Info,
        Warning,
        Error
    }
}
