// Stand-in for ComponentOne C1FlexGrid: the parts of a cell OwnerDrawCellEventArgs.DrawCell paints.
namespace C1.Win.C1FlexGrid
{
    [System.Flags]
    public enum DrawCellFlags
    {
        Background = 1,
        Border = 2,
        Content = 4,
        All = Background | Border | Content,
        /// <summary>The cell is drawn as part of its merged range (left out: drawn alone).</summary>
        Merged = 8
    }
}
