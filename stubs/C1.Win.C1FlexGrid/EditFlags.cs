// Stand-in for ComponentOne C1FlexGrid: editing options (kept).
namespace C1.Win.C1FlexGrid
{
    [System.Flags]
    public enum EditFlags
    {
        None = 0,
        AllowDragAndDrop = 1,
        AutoSearch = 2
    }
}
