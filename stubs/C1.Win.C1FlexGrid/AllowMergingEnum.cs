// Stand-in for ComponentOne C1FlexGrid: which cells the grid merges; Custom merges the ranges in MergedRanges.
namespace C1.Win.C1FlexGrid
{
    public enum AllowMergingEnum
    {
        None,
        Custom,
        /// <summary>Merges the cells of node rows (the stand-in merges the ranges in MergedRanges).</summary>
        Nodes,
        FixedOnly
    }
}
