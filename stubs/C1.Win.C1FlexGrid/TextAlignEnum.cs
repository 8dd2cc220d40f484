// Stand-in for ComponentOne C1FlexGrid: how a column aligns its text.
namespace C1.Win.C1FlexGrid
{
    public enum TextAlignEnum
    {
        LeftTop,
        LeftCenter,
        LeftBottom,
        CenterTop,
        CenterCenter,
        CenterBottom,
        RightTop,
        RightCenter,
        RightBottom,
        GeneralCenter
    }
}
