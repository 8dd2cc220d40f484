namespace Jalbeno.Framework.Forms.GridManager
{
    /// <summary>
    /// The part of the grid a unit belongs to, some under several names: the column headers above the data
    /// (FixedRows, Column) and the frozen sum rows under them (FrozenRow, SumRow) repeat per data column; the
    /// row headers (FixedCols, FirstColumn), the sum columns beside them (SecondColumn, SumColumn, SumCols)
    /// and FrozenColumn repeat per data row; data units (Cells, Cell, Data, EntryOf_No_Remark) repeat per data
    /// column and row. Row is the row's own part beside the data: its sum columns where the grid has them,
    /// else its header; a Row unit holding the header's cells is the header.
    /// </summary>
    public enum GridUnitType
    {
        FixedRows,
        Column = FixedRows,
        FrozenRow,
        FixedCols,
        FirstColumn = FixedCols,
        SecondColumn,
        FrozenColumn,
        Cells,
        Cell = Cells,
        Data = Cells,
        EntryOf_No_Remark = Cells,
        SumColumn = SecondColumn,
        SumCols = SecondColumn,
        SumRow = FrozenRow,
        // A kind of its own, not the row headers (FixedCols) named again.
        Row = Cells + 1
    }
}
