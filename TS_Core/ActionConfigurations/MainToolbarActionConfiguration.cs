using Jalbeno.Core.Actions;

namespace Jalbeno.Core.ActionConfigurations
{
    /// <summary>A button of the main window's toolbar.</summary>
    public class MainToolbarActionConfiguration : ActionConfiguration
    {
        public MainToolbarActionConfiguration()
        {
            ParentId = "maintoolbar";
        }
    }
}
