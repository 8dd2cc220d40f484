// Stand-in for ComponentOne C1FlexGrid: the cell an edit event is about.
namespace C1.Win.C1FlexGrid
{
    public class RowColEventArgs : System.EventArgs
    {
        public RowColEventArgs(int row, int col)
        {
            Row = row;
            Col = col;
        }

        public int Row { get; private set; }
        public int Col { get; private set; }
        public bool Cancel { get; set; }
    }
}
