// Stand-in for ComponentOne C1FlexGrid: what kind of change GridChanged reports.
namespace C1.Win.C1FlexGrid
{
    public enum GridChangedTypeEnum
    {
        GridChanged,
        RepaintGrid
    }
}
