// Stand-in for ComponentOne C1FlexGrid: what a subtotal row shows (Clear removes the subtotal rows).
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
