// Stand-in for ComponentOne C1FlexGrid: asks for the value of a bound grid's cell whose column names no property.
namespace C1.Win.C1FlexGrid
{
    public class UnboundValueEventArgs : System.EventArgs
    {
        public UnboundValueEventArgs(int row, int col)
        {
            Row = row;
            Col = col;
        }

        public int Row { get; private set; }
        public int Col { get; private set; }
        public object Value { get; set; }
    }
}
