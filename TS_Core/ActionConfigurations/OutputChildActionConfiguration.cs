using Jalbeno.Core.Actions;

namespace Jalbeno.Core.ActionConfigurations
{
    /// <summary>An entry of the main window's "Output" menu.</summary>
    public class OutputChildActionConfiguration : ActionConfiguration
    {
        public OutputChildActionConfiguration()
        {
            ParentId = OutputActionConfiguration.ActionId;
        }
    }
}
