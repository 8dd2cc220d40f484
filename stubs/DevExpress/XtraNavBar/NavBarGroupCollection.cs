// Stand-in for DevExpress.XtraNavBar.NavBarGroupCollection (DevExpress): the groups of a nav bar.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraNavBar
{
    /// <summary>
    /// Unlike DevExpress, this stub only appends and clears groups; it has no Remove.
    /// </summary>
    public class NavBarGroupCollection : IEnumerable<NavBarGroup>
    {
        private readonly List<NavBarGroup> m_groups = new List<NavBarGroup>();
        private readonly NavBarControl m_navBar;

        internal NavBarGroupCollection(NavBarControl navBar)
        {
            m_navBar = navBar;
        }

        public int Count
        {
            get { return m_groups.Count; }
        }

        public NavBarGroup this[int index]
        {
            get { return m_groups[index]; }
        }

        public NavBarGroup Add(NavBarGroup group)
        {
            group.NavBar = m_navBar;
            m_groups.Add(group);
            m_navBar.LayoutGroups();
            return group;
        }

        public void Clear()
        {
            m_groups.Clear();
            m_navBar.LayoutGroups();
        }

        public IEnumerator<NavBarGroup> GetEnumerator()
        {
            return m_groups.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
