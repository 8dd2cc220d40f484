using Jalbeno.Core.Actions;

namespace Jalbeno.Core.ActionConfigurations
{
    /// <summary>An entry of the main window's "Dispo" menu.</summary>
    public class DispoChildActionConfiguration : ActionConfiguration
    {
        public DispoChildActionConfiguration()
        {
            ParentId = DispoActionConfiguration.ActionId;
        }
    }
}
