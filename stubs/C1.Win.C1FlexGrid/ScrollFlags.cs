// Stand-in for ComponentOne C1FlexGrid: scrolling options (kept; the stand-in shows scroll bars when the content needs them).
namespace C1.Win.C1FlexGrid
{
    [System.Flags]
    public enum ScrollFlags
    {
        None = 0,
        DelayedScroll = 1,
        AlwaysVisible = 2,
        ScrollByRowColumn = 4
    }
}
