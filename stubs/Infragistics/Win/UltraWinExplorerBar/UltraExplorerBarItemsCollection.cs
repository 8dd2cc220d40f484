// Stand-in for Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItemsCollection
// (Infragistics): the items of a group, found by index or key.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Win.UltraWinExplorerBar
{
    public class UltraExplorerBarItemsCollection : IEnumerable<UltraExplorerBarItem>
    {
        private readonly List<UltraExplorerBarItem> m_items = new List<UltraExplorerBarItem>();
        private readonly UltraExplorerBarGroup m_group;

        internal UltraExplorerBarItemsCollection(UltraExplorerBarGroup group)
        {
            m_group = group;
        }

        public UltraExplorerBarItem this[string key]
        {
            get { return m_items.First(i => i.Key == key); }
        }

        public UltraExplorerBarItem Add(UltraExplorerBarItem item)
        {
            item.Group = m_group;
            m_items.Add(item);
            Changed();
            return item;
        }

        public void AddRange(UltraExplorerBarItem[] items)
        {
            foreach (UltraExplorerBarItem item in items)
            {
                item.Group = m_group;
                m_items.Add(item);
            }
            Changed();
        }

        public void Clear()
        {
            UltraExplorerBar bar = m_group.ExplorerBar;
            foreach (UltraExplorerBarItem item in m_items)
            {
                if (bar != null)
                    bar.ForgetItem(item);
                item.Group = null;
            }
            m_items.Clear();
            Changed();
        }

        public IEnumerator<UltraExplorerBarItem> GetEnumerator()
        {
            return m_items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void Changed()
        {
            if (m_group.ExplorerBar != null)
                m_group.ExplorerBar.ItemsChanged();
        }
    }
}
