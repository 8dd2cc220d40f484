using System;
using System.Diagnostics;

namespace Jalbeno.Framework.Logging
{
    /// <summary>Writes log messages to the trace listeners.</summary>
    public static partial class ts_Logging
    {
        public static void LogMessage(LogTypes type, string message)
        {
            switch (type)
            {
                case LogTypes.Error:
                    Trace.TraceError(message);
                    break;
                case LogTypes.Warning:
                    Trace.TraceWarning(message);
                    break;
                default:
                    Trace.TraceInformation(message);
                    break;
            }
        }

        public static void LogMessage(Exception ex)
        {
            LogMessage(LogTypes.Error, ex.ToString());
        }
    }
}
