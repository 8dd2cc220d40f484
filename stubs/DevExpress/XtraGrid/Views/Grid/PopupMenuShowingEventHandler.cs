// Stand-in for DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler (DevExpress): handler of grid context menus.

namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
}
