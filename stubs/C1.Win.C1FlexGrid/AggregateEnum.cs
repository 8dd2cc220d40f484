// Stand-in for ComponentOne C1FlexGrid: what Subtotal computes (Clear removes the subtotal rows).
namespace C1.Win.C1FlexGrid
{
    public enum AggregateEnum
    {
        None,
        Clear,
        Sum,
        Count,
        Average,
        Max,
        Min
    }
}
