// Stand-in for ComponentOne C1FlexGrid: how the text of a cell is aligned.
namespace C1.Win.C1FlexGrid
{
    public enum TextAlignEnum
    {
        LeftCenter,
        CenterCenter,
        RightCenter
    }
}
