// Stand-in for ComponentOne C1FlexGrid: what Enter and Tab do (kept; the stand-in moves the cursor with the arrow keys).
namespace C1.Win.C1FlexGrid
{
    public enum KeyActionEnum
    {
        None,
        MoveDown,
        MoveAcross,
        MoveAcrossOut
    }
}
