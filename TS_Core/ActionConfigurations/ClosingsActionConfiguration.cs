using Jalbeno.Core.Actions;

namespace Jalbeno.Core.ActionConfigurations
{
    /// <summary>The "Closings" menu of the main window; each module with entries in it registers it (one entry per Id).</summary>
    public class ClosingsActionConfiguration : ActionConfiguration
    {
        public const string ActionId = "mainmenu.closings";

        public ClosingsActionConfiguration()
        {
            Id = ActionId;
            ParentId = "mainmenu";
            LabelId = "mainmenu_closings";
            OrderIndex = 40;
        }
    }
}
