// Stand-in for DevExpress.XtraBars.Ribbon.RibbonPageGroup (DevExpress): a group of items on a
// ribbon tab.
using System.ComponentModel;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPageGroup : Component
    {
        public RibbonPageGroup()
        {
            ItemLinks = new BarItemLinkCollection();
        }

        public BarItemLinkCollection ItemLinks { get; private set; }

        public bool AllowTextClipping { get; set; }

        public string Name { get; set; }

        public bool ShowCaptionButton { get; set; }

        public string Text { get; set; }
    }
}
