// Stand-in for Prism 4 (Microsoft.Practices.Prism), which is not served: written from its callers.
namespace Microsoft.Practices.Prism.Modularity
{
    /// <summary>A module: initialized once by the module manager.</summary>
    public interface IModule
    {
        void Initialize();
    }
}
