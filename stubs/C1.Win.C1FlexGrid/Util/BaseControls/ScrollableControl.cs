// Stand-in for ComponentOne C1FlexGrid: the base control of the grid.
namespace C1.Win.C1FlexGrid.Util.BaseControls
{
    public class ScrollableControl : System.Windows.Forms.Control
    {
    }
}
