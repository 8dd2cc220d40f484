// Stand-in for ComponentOne C1FlexGrid.
namespace C1.Win.C1FlexGrid
{
    public delegate void SortColEventHandler(object sender, SortColEventArgs e);
}
