// Stand-in for ComponentOne C1FlexGrid: handler of the GridChanged event.
namespace C1.Win.C1FlexGrid
{
    public delegate void GridChangedEventHandler(object sender, GridChangedEventArgs e);
}
