using Jalbeno.Core.Actions;

namespace Jalbeno.Core.ActionConfigurations
{
    /// <summary>The "Help" menu of the main window; each module with entries in it registers it (one entry per Id).</summary>
    public class HelpActionConfiguration : ActionConfiguration
    {
        public const string ActionId = "mainmenu.help";

        public HelpActionConfiguration()
        {
            Id = ActionId;
            ParentId = "mainmenu";
            LabelId = "mainmenu_help";
            OrderIndex = 90;
        }
    }
}
