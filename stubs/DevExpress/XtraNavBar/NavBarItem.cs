// Stand-in for DevExpress.XtraNavBar.NavBarItem (DevExpress): an entry of the nav bar; its
// caption, color and tooltip show on its link label.
using DevExpress.Utils;

namespace DevExpress.XtraNavBar
{
    public class NavBarItem
    {
        private string m_caption;
        private SuperToolTip m_superTip;

        internal NavBarItem()
        {
            Appearance = new AppearanceObject();
            // Only ForeColor reaches the link label in this stub, while DevExpress draws the item
            // with its whole appearance.
            Appearance.Changed += (sender, e) => { if (Link != null) Link.Label.LinkColor = Appearance.ForeColor; };
        }

        internal NavBarItemLink Link { get; set; }

        public AppearanceObject Appearance { get; private set; }

        public string Caption
        {
            get { return m_caption; }
            set { m_caption = value; if (Link != null) Link.Label.Text = value; }
        }

        public string Name { get; set; }

        public object Tag { get; set; }

        public SuperToolTip SuperTip
        {
            get { return m_superTip; }
            set { m_superTip = value; if (Link != null) Link.NavBar.ToolTip.SetToolTip(Link.Label, value == null ? null : value.Text); }
        }
    }
}
