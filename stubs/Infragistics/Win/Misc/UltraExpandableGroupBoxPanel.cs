// Stand-in for Infragistics.Win.Misc.UltraExpandableGroupBoxPanel (Infragistics): the content
// panel of an expandable group box; the group box docks it into its content area.
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public class UltraExpandableGroupBoxPanel : Panel
    {
    }
}
