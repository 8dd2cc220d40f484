// Stand-in for ComponentOne C1FlexGrid: which cell borders a style draws.
namespace C1.Win.C1FlexGrid
{
    public enum BorderDirEnum
    {
        Both,
        Horizontal,
        Vertical
    }
}
