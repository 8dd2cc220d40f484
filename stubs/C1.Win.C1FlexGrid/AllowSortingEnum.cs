// Stand-in for ComponentOne C1FlexGrid: whether clicking a header sorts (the stand-in never sorts).
namespace C1.Win.C1FlexGrid
{
    public enum AllowSortingEnum
    {
        None,
        SingleColumn,
        MultiColumn
    }
}
