// Stand-in for ComponentOne C1FlexGrid: old and new cursor/selection range of a selection change; Cancel stops a Before... change.
namespace C1.Win.C1FlexGrid
{
    public class RangeEventArgs : System.EventArgs
    {
        public RangeEventArgs(CellRange oldRange, CellRange newRange)
        {
            OldRange = oldRange;
            NewRange = newRange;
        }

        public CellRange OldRange { get; private set; }
        public CellRange NewRange { get; private set; }
        public bool Cancel { get; set; }
    }
}
