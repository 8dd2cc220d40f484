// Stand-in for ComponentOne C1FlexGrid: what is at a point of the grid.
namespace C1.Win.C1FlexGrid
{
    public enum HitTestTypeEnum
    {
        None,
        Cell,
        ColumnHeader,
        RowHeader,
        FixedCell
    }
}
