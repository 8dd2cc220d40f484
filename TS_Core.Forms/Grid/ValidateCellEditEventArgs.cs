using System.ComponentModel;
using System.Windows.Forms;

namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>A cell's edited value about to be taken over: its row and column and the editor; Cancel keeps the editor open.</summary>
    public class ValidateCellEditEventArgs : CancelEventArgs
    {
        public ValidateCellEditEventArgs(int row, int col, Control editor)
        {
            Row = row;
            Col = col;
            Editor = editor;
        }

        public int Row { get; private set; }

        public int Col { get; private set; }

        public Control Editor { get; private set; }
    }
}
