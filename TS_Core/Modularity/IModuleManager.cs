namespace Jalbeno.Core.Modularity
{
    /// <summary>
    /// Initializes the modules of the catalog that belong to a licensed product (ts_evt.LicensedProducts),
    /// each after the modules it depends on.
    /// </summary>
    public interface IModuleManager : Microsoft.Practices.Prism.Modularity.IModuleManager
    {
    }
}
