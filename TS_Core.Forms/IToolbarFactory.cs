using System.Windows.Forms;

namespace Jalbeno.Core.Forms
{
    /// <summary>Builds menu and toolbar items from the registered actions.</summary>
    public interface IToolbarFactory
    {
        /// <summary>Menu items for the actions under the parent (with their sub items).</summary>
        ToolStripItem[] CreateMenuItems(string parentId);

        /// <summary>Toolbar buttons for the actions under the parent.</summary>
        ToolStripItem[] CreateToolbarItems(string parentId);
    }
}
