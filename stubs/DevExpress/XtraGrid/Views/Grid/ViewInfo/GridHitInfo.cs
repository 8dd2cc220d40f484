// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo (DevExpress): what a point of a
// grid view lies on.
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public GridHitInfo(GridView view, GridHitTest hitTest, GridColumn column, int rowHandle)
        {
            View = view;
            HitTest = hitTest;
            Column = column;
            RowHandle = rowHandle;
        }

        public GridView View { get; private set; }

        public GridHitTest HitTest { get; private set; }

        public GridColumn Column { get; private set; }

        public int RowHandle { get; private set; }
    }
}
