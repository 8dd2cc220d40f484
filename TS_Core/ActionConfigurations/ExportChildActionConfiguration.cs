using Jalbeno.Core.Actions;

namespace Jalbeno.Core.ActionConfigurations
{
    /// <summary>An entry of the main window's "Export" menu.</summary>
    public class ExportChildActionConfiguration : ActionConfiguration
    {
        public ExportChildActionConfiguration()
        {
            ParentId = ExportActionConfiguration.ActionId;
        }
    }
}
