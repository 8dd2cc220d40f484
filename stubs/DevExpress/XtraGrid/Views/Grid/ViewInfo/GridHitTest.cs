// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest (DevExpress): what a point of the grid hits.

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, RowCell, Column, RowIndicator, EmptyRow }
}
