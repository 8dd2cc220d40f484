// Stand-in for ComponentOne C1FlexGrid: handler of the OwnerDrawCell event.
namespace C1.Win.C1FlexGrid
{
    public delegate void OwnerDrawCellEventHandler(object sender, OwnerDrawCellEventArgs e);
}
