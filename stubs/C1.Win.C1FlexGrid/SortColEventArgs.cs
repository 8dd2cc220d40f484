// Stand-in for ComponentOne C1FlexGrid: a column about to be sorted; Handled keeps the grid from sorting.
namespace C1.Win.C1FlexGrid
{
    public class SortColEventArgs : System.EventArgs
    {
        public SortColEventArgs(int col, SortFlags order)
        {
            Col = col;
            Order = order;
        }

        public int Col { get; private set; }
        public SortFlags Order { get; set; }
        public bool Handled { get; set; }
        public bool Cancel { get; set; }
    }
}
