// Stand-in for Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroupsCollection
// (Infragistics): the groups of an explorer bar, found by index or key.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Win.UltraWinExplorerBar
{
    public class UltraExplorerBarGroupsCollection : IEnumerable<UltraExplorerBarGroup>
    {
        private readonly List<UltraExplorerBarGroup> m_groups = new List<UltraExplorerBarGroup>();
        private readonly UltraExplorerBar m_explorerBar;

        internal UltraExplorerBarGroupsCollection(UltraExplorerBar explorerBar)
        {
            m_explorerBar = explorerBar;
        }

        public UltraExplorerBarGroup this[int index]
        {
            get { return m_groups[index]; }
        }

        public UltraExplorerBarGroup this[string key]
        {
            get { return m_groups.First(g => g.Key == key); }
        }

        public void AddRange(UltraExplorerBarGroup[] groups)
        {
            foreach (UltraExplorerBarGroup group in groups)
            {
                group.ExplorerBar = m_explorerBar;
                m_groups.Add(group);
            }
            m_explorerBar.ItemsChanged();
        }

        public IEnumerator<UltraExplorerBarGroup> GetEnumerator()
        {
            return m_groups.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
