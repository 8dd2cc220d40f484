// Stand-in for Prism 4 (Microsoft.Practices.Prism), which is not served: written from its callers.
using System.Collections.ObjectModel;

namespace Microsoft.Practices.Prism.Modularity
{
    /// <summary>A module of the catalog: its name, its type (assembly-qualified) and the modules it depends on.</summary>
    public class ModuleInfo
    {
        public ModuleInfo(string moduleName, string moduleType)
        {
            ModuleName = moduleName;
            ModuleType = moduleType;
            DependsOn = new Collection<string>();
        }

        public string ModuleName { get; set; }

        public string ModuleType { get; set; }

        public Collection<string> DependsOn { get; private set; }
    }
}
