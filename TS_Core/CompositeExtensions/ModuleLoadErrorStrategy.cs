/*
 * Handles a module that fails to load by logging an error with the module's name and the
 * exception, without rethrowing it.
 */
using System;
using Common.Logging;
using Microsoft.Practices.Prism.Modularity;

namespace Jalbeno.CompositeExtensions
{
    /// <summary>Logs the failed module; the other modules still start.</summary>
    public class ModuleLoadErrorStrategy : IModuleLoadErrorStrategy
    {
        private readonly ILog m_log;

        public ModuleLoadErrorStrategy(ILog log)
        {
            m_log = log;
        }

        public void HandleError(ModuleInfo moduleInfo, Exception exception)
        {
            // The formatting callback lets the logger build the message only when error logging is
            // enabled.
            m_log.Error(m => m("Laden des Moduls {0} fehlgeschlagen.", moduleInfo.ModuleName), exception);
        }
    }
}
