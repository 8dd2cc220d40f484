// Stand-in for ComponentOne C1FlexGrid: the direction of Sort.
namespace C1.Win.C1FlexGrid
{
    [System.Flags]
    public enum SortFlags
    {
        None = 0,
        Ascending = 1,
        Descending = 2,
        AsDisplayed = 4,
        IgnoreCase = 8
    }
}
