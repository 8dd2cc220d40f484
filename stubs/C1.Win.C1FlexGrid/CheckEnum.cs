// Stand-in for ComponentOne C1FlexGrid: the check box of a cell (None: no check box).
namespace C1.Win.C1FlexGrid
{
    public enum CheckEnum
    {
        None,
        Checked,
        Unchecked,
        TSChecked,
        TSUnchecked,
        TSGrayed
    }
}
