// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsDetail (DevExpress): detail settings of a
// grid view.
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsDetail
    {
        public DetailExpandButtonMode SmartDetailExpandButtonMode { get; set; }
    }
}
