// Stand-in for ComponentOne C1FlexGrid: the built-in cell styles.
namespace C1.Win.C1FlexGrid
{
    public enum CellStyleEnum
    {
        Normal,
        Fixed,
        Highlight,
        Frozen,
        Subtotal0,
        Subtotal1
    }
}
