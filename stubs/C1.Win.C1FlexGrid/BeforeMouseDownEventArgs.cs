// Stand-in for ComponentOne C1FlexGrid: a mouse button pressed on the grid, before the grid acts on
// it; Cancel keeps the grid from acting.
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public class BeforeMouseDownEventArgs : MouseEventArgs
    {
        public BeforeMouseDownEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta)
        {
        }

        public bool Cancel { get; set; }
    }
}
