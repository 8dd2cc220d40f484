// Stand-in for DevExpress.XtraGrid.Views.Grid.GridMenuType (DevExpress): kind of grid context menu.

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMenuType { User, Summary, Column, Group, Row }
}
