// Stand-in for DevExpress.XtraGrid.ViewOperationEventHandler (DevExpress): handler of view registration.

namespace DevExpress.XtraGrid
{
    public delegate void ViewOperationEventHandler(object sender, ViewOperationEventArgs e);
}
