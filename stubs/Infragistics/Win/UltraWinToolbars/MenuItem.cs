// Stand-in for Infragistics.Win.UltraWinToolbars.MenuItem (Infragistics): a menu entry of a
// toolbar, here a Windows Forms menu item.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public class MenuItem : ToolStripMenuItem
    {
    }
}
