// Stand-in for DevExpress.XtraBars.Ribbon.RibbonStatusBar (DevExpress): a status strip at the
// bottom of a ribbon form, showing its item links.
using System.Windows.Forms;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonStatusBar : StatusStrip
    {
        public RibbonStatusBar()
        {
            ItemLinks = new BarItemLinkCollection();
            Dock = DockStyle.Bottom;
        }

        public BarItemLinkCollection ItemLinks { get; private set; }

        public RibbonControl Ribbon { get; set; }

        internal void CreateItems()
        {
            Items.Clear();
            ItemLinks.AddToolStripItems(Items, false, string.Empty);
        }
    }
}
