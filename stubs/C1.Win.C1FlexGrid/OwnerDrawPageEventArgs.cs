// Stand-in for ComponentOne C1FlexGrid: arguments of the page-drawing callback of grid printing (the stand-in does not print).
namespace C1.Win.C1FlexGrid
{
    public class OwnerDrawPageEventArgs : System.EventArgs
    {
    }
}
