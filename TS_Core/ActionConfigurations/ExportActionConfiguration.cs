using Jalbeno.Core.Actions;

namespace Jalbeno.Core.ActionConfigurations
{
    /// <summary>The "Export" menu of the main window; each module that exports registers it (one entry per Id).</summary>
    public class ExportActionConfiguration : ActionConfiguration
    {
        public const string ActionId = "mainmenu.export";

        public ExportActionConfiguration()
        {
            Id = ActionId;
            ParentId = "mainmenu";
            LabelId = "mainmenu_export";
            OrderIndex = 60;
        }
    }
}
