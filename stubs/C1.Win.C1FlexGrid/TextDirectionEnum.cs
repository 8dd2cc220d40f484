// Stand-in for ComponentOne C1FlexGrid: the direction of a style's text (kept; the stand-in writes horizontally).
namespace C1.Win.C1FlexGrid
{
    public enum TextDirectionEnum
    {
        Normal,
        Up,
        Down
    }
}
