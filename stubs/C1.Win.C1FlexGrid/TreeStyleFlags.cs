// Stand-in for ComponentOne C1FlexGrid: how the outline tree is drawn.
using System;

namespace C1.Win.C1FlexGrid
{
    [Flags]
    public enum TreeStyleFlags
    {
        None = 0,
        Lines = 1,
        Symbols = 2,
        Complete = 3
    }
}
