// Stand-in for DevExpress.XtraNavBar.NavBarControl (DevExpress): an explorer-bar style list of
// groups and their links, drawn as Windows Forms labels one under the other.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar
{
    public class NavBarControl : Panel, ISupportInitialize
    {
        private readonly FlowLayoutPanel m_panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };

        public NavBarControl()
        {
            Groups = new NavBarGroupCollection(this);
            OptionsNavPane = new NavPaneOptions();
            ToolTip = new ToolTip();
            Controls.Add(m_panel);
            m_panel.Resize += (sender, e) => SizeHeaders();
        }

        public event NavBarLinkEventHandler LinkClicked;

        public NavBarGroup ActiveGroup { get; set; }

        /// <summary>
        /// This flag and the two ExplorerBar flags below are only stored in this stub, while
        /// DevExpress uses them for drag and drop and for drawing groups.
        /// </summary>
        public NavBarDragDrop DragDropFlags { get; set; }

        public bool ExplorerBarShowGroupButtons { get; set; }

        public bool ExplorerBarStretchLastGroup { get; set; }

        public NavPaneOptions OptionsNavPane { get; private set; }

        public NavBarGroupCollection Groups { get; private set; }

        /// <summary>The items of all groups.</summary>
        public IEnumerable<NavBarItem> Items
        {
            // This list is built anew from the groups' links on each read in this stub, so an item
            // appears once per link, while DevExpress keeps Items as its own collection.
            get { return Groups.SelectMany(g => g.VisibleItemLinks).Select(l => l.Item).ToList(); }
        }

        internal ToolTip ToolTip { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void OnLinkClicked(NavBarItemLink link)
        {
            if (LinkClicked != null)
                LinkClicked(this, new NavBarLinkEventArgs(link));
        }

        internal void LayoutGroups()
        {
            m_panel.SuspendLayout();
            m_panel.Controls.Clear();
            foreach (NavBarGroup group in Groups)
            {
                m_panel.Controls.Add(group.Header);
                foreach (NavBarItemLink link in group.VisibleItemLinks)
                    m_panel.Controls.Add(link.Label);
            }
            SizeHeaders();
            m_panel.ResumeLayout();
        }

        private void SizeHeaders()
        {
            foreach (NavBarGroup group in Groups)
                group.Header.Width = m_panel.ClientSize.Width - 4;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                ToolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
