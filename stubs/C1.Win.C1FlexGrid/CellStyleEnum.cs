// Stand-in for ComponentOne C1FlexGrid: the built-in cell styles by kind (the subtotal levels among them).
namespace C1.Win.C1FlexGrid
{
    public enum CellStyleEnum
    {
        Normal,
        Fixed,
        Highlight,
        Focus,
        Editor,
        Frozen,
        EmptyArea,
        GrandTotal,
        Subtotal0,
        Subtotal1,
        Subtotal2,
        Subtotal3,
        Subtotal4,
        Subtotal5
    }
}
