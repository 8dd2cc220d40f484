// Stand-in for C1.C1Preview.SplitBehaviorEnum (ComponentOne C1Preview, not served): whether a group of rows may be split across pages or is kept on one page.
namespace C1.C1Preview
{
    public enum SplitBehaviorEnum
    {
        Split = 0,
        KeepWhole = 1,
        SplitIfNeeded = Split
    }
}
