// Stand-in for ComponentOne C1FlexGrid: whether rows or columns can be dragged (the stand-in never drags).
namespace C1.Win.C1FlexGrid
{
    public enum AllowDraggingEnum
    {
        None,
        Columns,
        Rows,
        Both
    }
}
