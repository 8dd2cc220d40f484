using Jalbeno.Core.Actions;

namespace Jalbeno.Core.ActionConfigurations
{
    /// <summary>An entry of the main window's "Tools" menu.</summary>
    public class ToolsChildActionConfiguration : ActionConfiguration
    {
        public ToolsChildActionConfiguration()
        {
            ParentId = ToolsActionConfiguration.ActionId;
        }
    }
}
