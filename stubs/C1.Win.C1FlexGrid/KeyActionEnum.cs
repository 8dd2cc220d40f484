// Stand-in for ComponentOne C1FlexGrid: what a key (Tab, Enter) does.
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
