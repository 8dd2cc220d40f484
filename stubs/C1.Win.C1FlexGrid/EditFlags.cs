// Stand-in for ComponentOne C1FlexGrid: editing options (MultiCheck: a check toggles all selected cells).
using System;

namespace C1.Win.C1FlexGrid
{
    [Flags]
    public enum EditFlags
    {
        None = 0,
        AutoSearch = 1,
        MultiCheck = 2,
        DelayedCommit = 4,
        DeleteKeyAction = 8,
        ThickCursor = 16
    }
}
