// Stand-in for DevExpress.XtraBars.PopupMenu (DevExpress): a context menu of bar items, shown as a
// Windows Forms context menu; a click raises the item's ItemClick.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class PopupMenu : Component, ISupportInitialize
    {
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        public PopupMenu()
        {
            LinksPersistInfo = new List<LinkPersistInfo>();
            ItemLinks = new BarItemLinkCollection();
        }

        public PopupMenu(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public List<LinkPersistInfo> LinksPersistInfo { get; private set; }

        private BarItemLinkCollection ItemLinks { get; set; }

        public BarManager Manager { get; set; }

        public string Name { get; set; }

        /// <summary>Shows the menu at the screen point: the items of ItemLinks, then those the designer listed.</summary>
        public void ShowPopup(Point screenPoint)
        {
            var menu = new ContextMenuStrip();
            ItemLinks.AddToolStripItems(menu.Items, true, string.Empty);
            foreach (LinkPersistInfo info in LinksPersistInfo)
                menu.Items.Add(info.Item.CreateToolStripItem(true, info.Item.Name ?? string.Empty));
            menu.Closed += (s, e) => menu.BeginInvoke((MethodInvoker)menu.Dispose);
            menu.Show(screenPoint);
        }
    }
}
