// Stand-in for ComponentOne C1FlexGrid.
namespace C1.Win.C1FlexGrid
{
    public delegate void UnboundValueEventHandler(object sender, UnboundValueEventArgs e);
}
