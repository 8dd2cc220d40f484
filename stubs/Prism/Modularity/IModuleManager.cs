// Stand-in for Prism 4 (Microsoft.Practices.Prism), which is not served: written from its callers.
namespace Microsoft.Practices.Prism.Modularity
{
    /// <summary>Initializes the modules of the catalog.</summary>
    public interface IModuleManager
    {
        void Run();
    }
}
