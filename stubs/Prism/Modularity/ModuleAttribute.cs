// Stand-in for Prism 4 (Microsoft.Practices.Prism), which is not served: written from its callers.
using System;

namespace Microsoft.Practices.Prism.Modularity
{
    /// <summary>Gives a module a name other than its type name, for ModuleDependency.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ModuleAttribute : Attribute
    {
        public string ModuleName { get; set; }
    }
}
