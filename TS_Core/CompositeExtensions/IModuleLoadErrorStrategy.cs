using System;
using Microsoft.Practices.Prism.Modularity;

namespace Jalbeno.CompositeExtensions
{
    /// <summary>What happens when a module cannot be loaded or initialized.</summary>
    public interface IModuleLoadErrorStrategy
    {
        void HandleError(ModuleInfo moduleInfo, Exception exception);
    }
}
