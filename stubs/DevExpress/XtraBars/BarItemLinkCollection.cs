// Stand-in for DevExpress.XtraBars.BarItemLinkCollection (DevExpress): the item links of a ribbon
// group, menu, sub item or status bar.
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        private readonly List<BarItemLink> m_links = new List<BarItemLink>();

        public BarItemLink Add(BarItem item)
        {
            BarItemLink link = item.CreateLink();
            m_links.Add(link);
            return link;
        }

        /// <summary>Tool strip items for all links; captionless items show the fallback text.</summary>
        internal void AddToolStripItems(ToolStripItemCollection target, bool inMenu, string fallbackText)
        {
            foreach (BarItemLink link in m_links)
                target.Add(link.Item.CreateToolStripItem(inMenu, fallbackText));
        }

        public IEnumerator<BarItemLink> GetEnumerator()
        {
            return m_links.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
