// Stand-in for ComponentOne C1FlexGrid: how the outline tree is drawn (the stand-in indents the tree column by the node level).
namespace C1.Win.C1FlexGrid
{
    [System.Flags]
    public enum TreeStyleFlags
    {
        None = 0,
        Lines = 1,
        Symbols = 2,
        Leaf = 4,
        Simple = 3,
        Complete = 7
    }
}
