// Stand-in for ComponentOne C1FlexGrid: the direction a cell's text is written in.
namespace C1.Win.C1FlexGrid
{
    public enum TextDirectionEnum
    {
        Normal,
        Up,
        Down
    }
}
