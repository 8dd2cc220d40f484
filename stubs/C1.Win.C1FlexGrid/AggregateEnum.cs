// Stand-in for ComponentOne C1FlexGrid: what Subtotal computes.
namespace C1.Win.C1FlexGrid
{
    public enum AggregateEnum
    {
        Clear,
        Sum,
        Count,
        Average
    }
}
