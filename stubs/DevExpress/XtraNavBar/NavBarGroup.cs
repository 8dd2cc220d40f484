// Stand-in for DevExpress.XtraNavBar.NavBarGroup (DevExpress): a group of links with a header
// that expands and collapses it.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar
{
    public class NavBarGroup
    {
        private bool m_expanded;

        public NavBarGroup(string caption)
        {
            VisibleItemLinks = new List<NavBarItemLink>();
            Header = new Label { Text = caption, AutoSize = false, Height = 22, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ControlDark, Margin = new Padding(0, 4, 0, 2) };
            Header.Font = new Font(Header.Font, FontStyle.Bold);
            Header.Click += (sender, e) => Expanded = !Expanded;
        }

        internal NavBarControl NavBar { get; set; }

        internal Label Header { get; private set; }

        /// <summary>
        /// This list holds every link, hidden ones too, in this stub, while in DevExpress
        /// VisibleItemLinks lists only visible links and ItemLinks holds them all.
        /// </summary>
        public List<NavBarItemLink> VisibleItemLinks { get; private set; }

        public bool Expanded
        {
            get { return m_expanded; }
            set
            {
                m_expanded = value;
                foreach (NavBarItemLink link in VisibleItemLinks)
                    link.Label.Visible = value;
            }
        }

        public NavBarItemLink AddItem()
        {
            var link = new NavBarItemLink(new NavBarItem(), this);
            link.Label.Visible = m_expanded;
            VisibleItemLinks.Add(link);
            if (NavBar != null)
                NavBar.LayoutGroups();
            return link;
        }
    }
}
