using Jalbeno.Core.Actions;

namespace Jalbeno.Core.ActionConfigurations
{
    /// <summary>The "Management" menu of the main window; each module with management views registers it (one entry per Id).</summary>
    public class ManagementActionConfiguration : ActionConfiguration
    {
        public const string ActionId = "mainmenu.management";

        public ManagementActionConfiguration()
        {
            Id = ActionId;
            ParentId = "mainmenu";
            LabelId = "mainmenu_management";
            OrderIndex = 40;
        }
    }
}
