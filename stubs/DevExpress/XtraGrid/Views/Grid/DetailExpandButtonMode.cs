// Stand-in for DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode (DevExpress): when detail expand buttons show.

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DetailExpandButtonMode { Default, AlwaysEnabled, CheckAllDetails, CheckDefaultDetail }
}
