// Stand-in for ComponentOne C1FlexGrid: how a cell's text and image are combined.
namespace C1.Win.C1FlexGrid
{
    public enum DisplayEnum
    {
        Normal,
        TextOnly,
        ImageOnly,
        Overlay,
        Stack,
        None
    }
}
