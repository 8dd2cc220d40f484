// Stand-in for DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs (DevExpress): the cell
// being drawn.
using System;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// Unlike DevExpress's args, it gives no Graphics or Bounds.
    /// </summary>
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(GridColumn column, int rowHandle, object cell)
        {
            Column = column;
            RowHandle = rowHandle;
            Cell = cell;
        }

        public GridColumn Column { get; private set; }

        public int RowHandle { get; private set; }

        public object Cell { get; private set; }
    }
}
