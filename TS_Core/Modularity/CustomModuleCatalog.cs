/*
 * Builds the module list by scanning one folder. Each matching assembly is loaded and its exported
 * IModule classes are read, and each class becomes a ModuleInfo with a name and its dependency
 * names. ModuleManager later initializes these modules in dependency order. Initialize must run
 * before Modules is read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Common.Logging;
using Microsoft.Practices.Prism.Modularity;

namespace Jalbeno.Core.Modularity
{
    /// <summary>
    /// The modules found in the assemblies of ModulePath whose file names match FilePattern (ignoring
    /// case): every public class implementing IModule, named by [Module] or its type name, depending on
    /// the modules its [ModuleDependency] marks name.
    /// </summary>
    public class CustomModuleCatalog : IModuleCatalog
    {
        private static readonly ILog s_log = LogManager.GetLogger<CustomModuleCatalog>();
        private readonly List<ModuleInfo> m_modules = new List<ModuleInfo>();

        public string ModulePath { get; set; }

        public string FilePattern { get; set; }

        public IEnumerable<ModuleInfo> Modules
        {
            get { return m_modules; }
        }

        public void Initialize()
        {
            // Clearing first lets Initialize be called again to rebuild the list without adding
            // duplicates.
            m_modules.Clear();
            Regex pattern = new Regex(FilePattern, RegexOptions.IgnoreCase);

            // The pattern is matched against the file name only and is not anchored, so the
            // pattern "Module" also takes a file named "Jalbeno.Perso.Module.dll". Sorting by path
            // gives the same discovery order on every run.
            foreach (string file in Directory.GetFiles(ModulePath).Where(f => pattern.IsMatch(Path.GetFileName(f))).OrderBy(f => f))
            {
                Type[] types;
                try
                {
                    // An assembly that fails to load is logged and skipped, and the other files
                    // are still read.
                    types = Assembly.LoadFrom(file).GetExportedTypes();
                }
                catch (Exception exception)
                {
                    s_log.Error(m => m("Laden der Modul-Assembly {0} fehlgeschlagen.", file), exception);
                    continue;
                }

                foreach (Type type in types.Where(t => t.IsClass && !t.IsAbstract && typeof(IModule).IsAssignableFrom(t)))
                {
                    ModuleAttribute name = (ModuleAttribute)type.GetCustomAttributes(typeof(ModuleAttribute), false).FirstOrDefault();
                    // A [Module] attribute without a name falls back to the type name.
                    ModuleInfo module = new ModuleInfo(name != null && name.ModuleName != null ? name.ModuleName : type.Name, type.AssemblyQualifiedName);
                    foreach (ModuleDependencyAttribute dependency in type.GetCustomAttributes(typeof(ModuleDependencyAttribute), false))
                    {
                        module.DependsOn.Add(dependency.ModuleName);
                    }
                    m_modules.Add(module);
                }
            }
        }
    }
}
