// Stand-in for DevExpress.XtraNavBar.NavBarDragDrop (DevExpress): drag and drop of nav bar links.

namespace DevExpress.XtraNavBar
{
    public enum NavBarDragDrop { None, Default, AllowDrag, AllowDrop }
}
