using Jalbeno.Core.Actions;

namespace Jalbeno.Core.ActionConfigurations
{
    /// <summary>The "Dispo" menu of the main window; each module with entries there registers it (one entry per Id).</summary>
    public class DispoActionConfiguration : ActionConfiguration
    {
        public const string ActionId = "mainmenu.dispo";

        public DispoActionConfiguration()
        {
            Id = ActionId;
            ParentId = "mainmenu";
            LabelId = "mainmenu_dispo";
            OrderIndex = 10;
        }
    }
}
