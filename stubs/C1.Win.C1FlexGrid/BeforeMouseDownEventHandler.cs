// Stand-in for ComponentOne C1FlexGrid: handler of BeforeMouseDown.
namespace C1.Win.C1FlexGrid
{
    public delegate void BeforeMouseDownEventHandler(object sender, BeforeMouseDownEventArgs e);
}
