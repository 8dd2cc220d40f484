// Stand-in for ComponentOne C1FlexGrid: how the mouse selects (kept; the stand-in selects blocks of cells).
namespace C1.Win.C1FlexGrid
{
    public enum SelectionModeEnum
    {
        Default,
        Cell,
        CellRange,
        Row,
        RowRange,
        ListBox
    }
}
