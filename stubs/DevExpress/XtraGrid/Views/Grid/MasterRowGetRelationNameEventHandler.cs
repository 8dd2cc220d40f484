// Stand-in for DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationNameEventHandler (DevExpress): handler that names a detail relation.

namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void MasterRowGetRelationNameEventHandler(object sender, MasterRowGetRelationNameEventArgs e);
}
