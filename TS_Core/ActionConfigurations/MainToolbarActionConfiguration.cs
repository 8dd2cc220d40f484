using Jalbeno.Core.Actions;

namespace Jalbeno.Core.ActionConfigurations
{
    /// <summary>A button of the main toolbar (or, with a ParentId, an entry of a toolbar button's drop-down).</summary>
    public class MainToolbarActionConfiguration : ActionConfiguration
    {
        public MainToolbarActionConfiguration()
        {
            ParentId = "maintoolbar";
        }
    }
}
