// Stand-in for DevExpress.XtraBars.BarDockControl (DevExpress): a place at a form's edge where a bar
// manager docks bars; the stand-in docks none, so it takes no room.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarDockControl : Control
    {
        public BarDockControl()
        {
            Size = System.Drawing.Size.Empty;
        }
    }
}
