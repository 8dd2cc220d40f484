// Stand-in for ComponentOne C1FlexGrid: handler of the range events.
namespace C1.Win.C1FlexGrid
{
    public delegate void RangeEventHandler(object sender, RangeEventArgs e);
}
