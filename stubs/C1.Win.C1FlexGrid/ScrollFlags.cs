// Stand-in for ComponentOne C1FlexGrid: scrolling options.
using System;

namespace C1.Win.C1FlexGrid
{
    [Flags]
    public enum ScrollFlags
    {
        None = 0,
        DelayedScroll = 1,
        ScrollByRowColumn = 2
    }
}
