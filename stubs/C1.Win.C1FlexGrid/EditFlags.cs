// Stand-in for ComponentOne C1FlexGrid: editing options (MultiCheck: a check toggles all selected cells; the others are kept).
namespace C1.Win.C1FlexGrid
{
    [System.Flags]
    public enum EditFlags
    {
        None = 0,
        AutoSearch = 1,
        MultiCheck = 2,
        DelayedCommit = 4,
        DeleteKeyAction = 8,
        ThickCursor = 16,
        AllowDragAndDrop = 32,
        /// <summary>Numbers are edited in a numeric editor (here the plain text box converting to the column's type).</summary>
        UseNumericEditor = 64
    }
}
