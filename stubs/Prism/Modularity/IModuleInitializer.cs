// Stand-in for Prism 4 (Microsoft.Practices.Prism), which is not served: written from its callers.
namespace Microsoft.Practices.Prism.Modularity
{
    /// <summary>Creates a module and calls its Initialize.</summary>
    public interface IModuleInitializer
    {
        void Initialize(ModuleInfo moduleInfo);
    }
}
