// Stand-in for DevExpress.XtraEditors.PopupContainerControl (DevExpress): the panel a popup container
// editor shows in its drop-down.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class PopupContainerControl : Panel
    {
    }
}
