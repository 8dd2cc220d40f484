/*
 * Initializes the catalog's modules that the license allows, after their dependencies.
 * m_initialized is kept across calls, so a later Run initializes only what is new or has become
 * possible. Modules whose dependencies never become available are logged and left out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Logging;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;
using Microsoft.Practices.Prism.Modularity;

namespace Jalbeno.Core.Modularity
{
    public class ModuleManager : IModuleManager
    {
        private readonly IModuleCatalog m_catalog;
        private readonly IModuleInitializer m_initializer;
        private readonly ILog m_log;
        private readonly HashSet<string> m_initialized = new HashSet<string>();

        public ModuleManager(IModuleCatalog catalog, IModuleInitializer initializer, ILog log)
        {
            m_catalog = catalog;
            m_initializer = initializer;
            m_log = log;
        }

        /// <summary>
        /// A module marked with [JalbenoProduct] is taken when one of its products is licensed, a module
        /// without the mark always; a module whose dependency is not taken is left out too. A module is
        /// initialized once, however often Run is called.
        /// </summary>
        public void Run()
        {
            HashSet<JalbenoProduct> products = new HashSet<JalbenoProduct>(ts_evt.LicensedProducts ?? new JalbenoProduct[0]);
            // Only modules that are not yet initialized and are allowed by the license are
            // pending. A duplicate module name makes ToDictionary throw.
            Dictionary<string, ModuleInfo> pending = m_catalog.Modules.Where(m => !m_initialized.Contains(m.ModuleName) && IsLicensed(m, products)).ToDictionary(m => m.ModuleName);

            bool progress = true;
            // Each pass initializes, in name order, every pending module whose dependencies are
            // all initialized, and the loop repeats while a pass made progress. Example: A depends
            // on B. In the first pass A is checked before B and skipped, then B is initialized,
            // and the second pass takes A. A cycle or a missing dependency ends the loop with
            // modules left over.
            while (pending.Count > 0 && progress)
            {
                progress = false;
                foreach (ModuleInfo module in pending.Values.OrderBy(m => m.ModuleName).ToList())
                {
                    if (module.DependsOn.All(m_initialized.Contains))
                    {
                        m_initializer.Initialize(module);
                        m_initialized.Add(module.ModuleName);
                        pending.Remove(module.ModuleName);
                        progress = true;
                    }
                }
            }

            // Left-over modules are only logged. The next Run computes its pending modules afresh
            // and tries them again.
            foreach (ModuleInfo module in pending.Values)
            {
                m_log.Warn(m => m("Modul {0} wird nicht geladen: fehlende Abhängigkeit {1}.", module.ModuleName, string.Join(", ", module.DependsOn.Where(d => !m_initialized.Contains(d)))));
            }
        }

        private static bool IsLicensed(ModuleInfo module, HashSet<JalbenoProduct> products)
        {
            // A type that cannot be resolved counts as unlicensed. Its module is dropped before
            // the dependency loop, so no warning names it.
            Type type = Type.GetType(module.ModuleType, false);
            if (type == null)
            {
                return false;
            }

            JalbenoProductAttribute[] marks = (JalbenoProductAttribute[])type.GetCustomAttributes(typeof(JalbenoProductAttribute), false);
            return marks.Length == 0 || marks.SelectMany(a => a.Products).Any(products.Contains);
        }
    }
}
