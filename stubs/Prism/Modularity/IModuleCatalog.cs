// Stand-in for Prism 4 (Microsoft.Practices.Prism), which is not served: written from its callers.
using System.Collections.Generic;

namespace Microsoft.Practices.Prism.Modularity
{
    /// <summary>The modules known to the application.</summary>
    public interface IModuleCatalog
    {
        IEnumerable<ModuleInfo> Modules { get; }

        void Initialize();
    }
}
