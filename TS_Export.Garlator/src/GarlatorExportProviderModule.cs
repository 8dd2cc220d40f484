namespace Jalbeno.Export.Garlator
{
    using Core.InversionOfControl;
    using Microsoft.Practices.Prism.Modularity;
    
    [ModuleDependency("Export.Core")]
    public class GarlatorExportProviderModule : IModule
    {
        public void Initialize()
        {
            // Registers the export under the name "GarlatorExport" so it can be chosen among the
            // export providers.
            Dependency.Register<IActivityExport, GarlatorExport>(false, "GarlatorExport");
        }
    }
}
