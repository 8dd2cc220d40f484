// Stand-in for C1.Win.C1Preview (ComponentOne, not served): the actions the preview offers (all of them here).
using System;

namespace C1.Win.C1Preview
{
    [Flags]
    public enum C1PreviewActionFlags
    {
        None = 0,
        All = -1
    }
}
