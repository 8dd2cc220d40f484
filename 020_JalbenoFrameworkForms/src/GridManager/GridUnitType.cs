namespace Jalbeno.Framework.Forms.GridManager
{
    /// <summary>
    /// The part of the grid a unit belongs to. Header units above the data (FixedRows, Column,
    /// FrozenRow) repeat per data column, those left of it (FixedCols, Row, FirstColumn,
    /// SecondColumn, FrozenColumn) per data row; data units (Cells, Cell, Data, EntryOf_No_Remark)
    /// repeat per data column and row; sum units repeat per data row to the right (SumColumn,
    /// SumCols) or per data column below (SumRow).
    /// </summary>
    public enum GridUnitType
    {
        FixedRows,
        Column,
        FrozenRow,
        FixedCols,
        Row,
        FirstColumn,
        SecondColumn,
        FrozenColumn,
        Cells,
        Cell,
        Data,
        EntryOf_No_Remark,
        SumColumn,
        SumCols,
        SumRow
    }
}
