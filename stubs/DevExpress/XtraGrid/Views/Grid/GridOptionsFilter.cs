// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsFilter (DevExpress): filter settings of a
// grid view (the stand-in grid has no filter editor).
using DevExpress.XtraEditors;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsFilter
    {
        public FilterEditorViewMode DefaultFilterEditorView { get; set; }

        public bool ShowAllTableValuesInFilterPopup { get; set; }

        public bool UseNewCustomFilterDialog { get; set; }
    }
}
