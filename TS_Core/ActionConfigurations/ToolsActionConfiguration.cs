using Jalbeno.Core.Actions;

namespace Jalbeno.Core.ActionConfigurations
{
    /// <summary>The "Tools" menu of the main window; each module with entries in it registers it (one entry per Id).</summary>
    public class ToolsActionConfiguration : ActionConfiguration
    {
        public const string ActionId = "mainmenu.tools";

        public ToolsActionConfiguration()
        {
            Id = ActionId;
            ParentId = "mainmenu";
            LabelId = "mainmenu_tools";
            OrderIndex = 70;
        }
    }
}
