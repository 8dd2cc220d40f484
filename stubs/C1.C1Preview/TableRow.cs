// Stand-in for C1.C1Preview.TableRow (ComponentOne C1Preview, not served): a row of a RenderTable.
namespace C1.C1Preview
{
    public class TableRow
    {
        public Unit Height { get; set; } = Unit.Auto;
        public TableSizingModeEnum SizingMode { get; set; }
        public Style Style { get; } = new Style();
        public Style CellStyle { get; } = new Style();
        public bool Visible { get; set; } = true;
        internal RenderTable Table { get; set; }
        internal int Index { get; set; }

        /// <summary>The cell of this row in the column.</summary>
        public TableCell this[int col]
        {
            get { return Table.Cells[Index, col]; }
        }
    }
}
