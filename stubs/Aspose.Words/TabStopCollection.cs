// Stand-in for Aspose.Words (not to be had): the tab stops of a paragraph, one per position.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Aspose.Words
{
    public class TabStopCollection : IEnumerable
    {
        private List<TabStop> m_tabs = new List<TabStop>();

        public int Count
        {
            get { return m_tabs.Count; }
        }

        public void Add(TabStop tabStop)
        {
            m_tabs.RemoveAll(t => System.Math.Abs(t.Position - tabStop.Position) < 0.01);
            m_tabs.Add(tabStop.Clone());
            m_tabs = m_tabs.OrderBy(t => t.Position).ToList();
        }

        public void Add(double position, TabAlignment alignment, TabLeader leader)
        {
            Add(new TabStop(position, alignment, leader));
        }

        public IEnumerator GetEnumerator()
        {
            return m_tabs.GetEnumerator();
        }

        internal TabStopCollection Clone()
        {
            return new TabStopCollection { m_tabs = m_tabs.Select(t => t.Clone()).ToList() };
        }
    }
}
