// Stand-in for DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler (DevExpress): handler of cell drawing.

namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}
