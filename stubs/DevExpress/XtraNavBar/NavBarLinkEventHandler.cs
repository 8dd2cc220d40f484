// Stand-in for DevExpress.XtraNavBar.NavBarLinkEventHandler (DevExpress): handler of nav bar link clicks.

namespace DevExpress.XtraNavBar
{
    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);
}
