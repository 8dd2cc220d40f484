// Stand-in for DevExpress.Utils.Menu.DXMenuItemCollection (DevExpress): the items of a sub menu.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.Utils.Menu
{
    /// <summary>
    /// This stub offers only an indexer, Add and enumeration, whereas the DevExpress collection
    /// also has Count, Remove and Clear.
    /// </summary>
    public class DXMenuItemCollection : IEnumerable<DXMenuItem>
    {
        private readonly List<DXMenuItem> m_items = new List<DXMenuItem>();

        public DXMenuItem this[int index]
        {
            get { return m_items[index]; }
        }

        public int Add(DXMenuItem item)
        {
            m_items.Add(item);
            return m_items.Count - 1;
        }

        public IEnumerator<DXMenuItem> GetEnumerator()
        {
            return m_items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
