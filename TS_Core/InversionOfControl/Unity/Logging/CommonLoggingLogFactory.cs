/*
 * Creates Common.Logging loggers named after the requesting type, or named "Jalbeno" when no type
 * is given.
 */
using System;
using Common.Logging;
using Jalbeno.Core.Logging;

namespace Jalbeno.Core.InversionOfControl.Unity.Logging
{
    /// <summary>Makes Common.Logging logs named after the type.</summary>
    public class CommonLoggingLogFactory : ILogFactory<ILog>
    {
        public ILog Create(Type type)
        {
            return type == null ? LogManager.GetLogger("Jalbeno") : LogManager.GetLogger(type);
        }
    }
}
