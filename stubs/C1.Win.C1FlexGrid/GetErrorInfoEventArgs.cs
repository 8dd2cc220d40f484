// Stand-in for ComponentOne C1FlexGrid: asks for the error text of a cell (ShowErrors marks cells that have one).
namespace C1.Win.C1FlexGrid
{
    public class GetErrorInfoEventArgs : System.EventArgs
    {
        public GetErrorInfoEventArgs(int row, int col)
        {
            Row = row;
            Col = col;
        }

        public int Row { get; private set; }
        public int Col { get; private set; }
        public string ErrorText { get; set; }
    }
}
