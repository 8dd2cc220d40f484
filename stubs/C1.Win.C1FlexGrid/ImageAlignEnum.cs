// Stand-in for ComponentOne C1FlexGrid: where a cell image is placed.
namespace C1.Win.C1FlexGrid
{
    public enum ImageAlignEnum
    {
        LeftCenter,
        RightCenter,
        CenterCenter,
        RightTop
    }
}
