using Jalbeno.Core.Actions;

namespace Jalbeno.Core.ActionConfigurations
{
    /// <summary>The "Demos" menu of the main window; each module with entries in it registers it (one entry per Id).</summary>
    public class DemosActionConfiguration : ActionConfiguration
    {
        public const string ActionId = "mainmenu.demos";

        public DemosActionConfiguration()
        {
            Id = ActionId;
            ParentId = "mainmenu";
            LabelId = "mainmenu_demos";
            OrderIndex = 80;
        }
    }
}
