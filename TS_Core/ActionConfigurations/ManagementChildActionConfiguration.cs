using Jalbeno.Core.Actions;

namespace Jalbeno.Core.ActionConfigurations
{
    /// <summary>An entry of the main window's "Management" menu.</summary>
    public class ManagementChildActionConfiguration : ActionConfiguration
    {
        public ManagementChildActionConfiguration()
        {
            ParentId = ManagementActionConfiguration.ActionId;
        }
    }
}
