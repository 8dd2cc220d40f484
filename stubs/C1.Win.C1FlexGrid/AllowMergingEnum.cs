// Stand-in for ComponentOne C1FlexGrid: which cells the grid merges; Custom merges the ranges in MergedRanges.
namespace C1.Win.C1FlexGrid
{
    public enum AllowMergingEnum
    {
        None,
        Custom,
        FixedOnly
    }
}
