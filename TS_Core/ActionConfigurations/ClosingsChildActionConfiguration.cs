using Jalbeno.Core.Actions;

namespace Jalbeno.Core.ActionConfigurations
{
    /// <summary>An entry of the main window's "Closings" menu.</summary>
    public class ClosingsChildActionConfiguration : ActionConfiguration
    {
        public ClosingsChildActionConfiguration()
        {
            ParentId = ClosingsActionConfiguration.ActionId;
        }
    }
}
