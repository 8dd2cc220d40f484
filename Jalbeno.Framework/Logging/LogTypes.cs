using System;

namespace Jalbeno.Framework.Logging
{
    /// <summary>The kinds of log entries; ts_Logging.LogType names those written.</summary>
    [Flags]
    public enum LogTypes
    {
        Info = 1,
        Warning = 2,
        Error = 4,
        Critical = 8,
        Messagebox = 16
    }
}
