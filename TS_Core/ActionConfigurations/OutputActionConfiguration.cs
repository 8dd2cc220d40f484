using Jalbeno.Core.Actions;

namespace Jalbeno.Core.ActionConfigurations
{
    /// <summary>The "Output" menu of the main window; each module with entries there registers it (one entry per Id).</summary>
    public class OutputActionConfiguration : ActionConfiguration
    {
        public const string ActionId = "mainmenu.output";

        public OutputActionConfiguration()
        {
            Id = ActionId;
            ParentId = "mainmenu";
            LabelId = "mainmenu_output";
            OrderIndex = 50;
        }
    }
}
