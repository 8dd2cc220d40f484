// Stand-in for ComponentOne C1FlexGrid: handler of the edit events.
namespace C1.Win.C1FlexGrid
{
    public delegate void RowColEventHandler(object sender, RowColEventArgs e);
}
