// Stand-in for ComponentOne C1FlexGrid: where the sort glyph is shown (never, in the stand-in).
namespace C1.Win.C1FlexGrid
{
    public enum ShowSortPositionEnum
    {
        None,
        Auto
    }
}
