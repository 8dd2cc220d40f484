// Stand-in for Prism 4 (Microsoft.Practices.Prism), which is not served: written from its callers.
using System;

namespace Microsoft.Practices.Prism.Modularity
{
    /// <summary>Names a module that must be initialized before the marked one.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ModuleDependencyAttribute : Attribute
    {
        public ModuleDependencyAttribute(string moduleName)
        {
            ModuleName = moduleName;
        }

        public string ModuleName { get; private set; }
    }
}
