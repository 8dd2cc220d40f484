/*
 * Registers EventimExport under the name "EventimExport" as a non-default IActivityExport, after
 * the Export.Core module has been initialized.
 */
using Microsoft.Practices.Prism.Modularity;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Export;

namespace Jalbeno.Export.Eventim
{
    [ModuleDependency("Export.Core")]
    public class EventimExportProviderModule : IModule
    {
        public void Initialize()
        {
            Dependency.Register<IActivityExport, EventimExport>(defaultImplementation: false, name: "EventimExport");
        }
    }
}
