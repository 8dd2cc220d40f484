// Stand-in for ComponentOne C1FlexGrid: how the mouse selects (the stand-in selects blocks of cells; ListBox: whole rows, each row's Selected).
namespace C1.Win.C1FlexGrid
{
    public enum SelectionModeEnum
    {
        Default,
        Cell,
        CellRange,
        Row,
        RowRange,
        Column,
        ColumnRange,
        ListBox
    }
}
