// Stand-in for ComponentOne C1FlexGrid: the cell whose edited value is about to be taken; Cancel
// refuses the value and keeps the editor open.
namespace C1.Win.C1FlexGrid
{
    public class ValidateEditEventArgs : RowColEventArgs
    {
        public ValidateEditEventArgs(int row, int col)
            : base(row, col)
        {
        }
    }
}
