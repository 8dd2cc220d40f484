// Stand-in for DevExpress.XtraBars.BarSubItem (DevExpress): an item that drops down the items
// linked to it.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            ItemLinks = new BarItemLinkCollection();
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public BarItemLinkCollection ItemLinks { get; private set; }

        public LinksInfo LinksPersistInfo { get; private set; }

        /// <summary>
        /// Links added after this call never appear here, unlike DevExpress, whose sub menu follows
        /// ItemLinks.
        /// </summary>
        protected override ToolStripItem CreateToolStripItemCore(bool inMenu)
        {
            ToolStripDropDownItem item = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            foreach (BarItemLink subLink in ItemLinks)
                item.DropDownItems.Add(subLink.Item.CreateToolStripItem(true, subLink.Item.Name));
            return item;
        }
    }
}
