// Stand-in for DevExpress.XtraNavBar.NavBarItemLink (DevExpress): an item shown in a group, drawn
// as a Windows Forms link label.
using System.Windows.Forms;

namespace DevExpress.XtraNavBar
{
    public class NavBarItemLink
    {
        internal NavBarItemLink(NavBarItem item, NavBarGroup group)
        {
            Item = item;
            Group = group;
            item.Link = this;
            Label = new LinkLabel { AutoSize = true, Margin = new Padding(16, 2, 3, 2), LinkBehavior = LinkBehavior.HoverUnderline };
            Label.LinkClicked += (sender, e) => PerformClick();
        }

        public NavBarItem Item { get; private set; }

        /// <summary>
        /// Internal in this stub; DevExpress makes a link's Group public.
        /// </summary>
        internal NavBarGroup Group { get; private set; }

        internal NavBarControl NavBar
        {
            get { return Group.NavBar; }
        }

        internal LinkLabel Label { get; private set; }

        public void PerformClick()
        {
            NavBar.OnLinkClicked(this);
        }
    }
}
