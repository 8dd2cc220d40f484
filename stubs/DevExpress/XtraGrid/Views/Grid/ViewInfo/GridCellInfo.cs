// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo (DevExpress): the layout of a
// drawn cell.
using System.Drawing;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridCellInfo
    {
        public Rectangle CellButtonRect { get; set; }
    }
}
