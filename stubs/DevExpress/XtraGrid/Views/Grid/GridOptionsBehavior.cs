// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsBehavior (DevExpress): editing settings
// of a grid view (the stand-in grid is read only).
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsBehavior
    {
        public DefaultBoolean AllowAddRows { get; set; }

        public DefaultBoolean AllowDeleteRows { get; set; }

        public bool Editable { get; set; }
    }
}
