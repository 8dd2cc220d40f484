// Stand-in for ComponentOne C1FlexGrid: one cell about to be painted; the handler may change Style
// or Text, paint parts with DrawCell, and set Handled when it painted the whole cell.
using System.Drawing;

namespace C1.Win.C1FlexGrid
{
    public class OwnerDrawCellEventArgs : System.EventArgs
    {
        private readonly C1FlexGridBase m_grid;

        internal OwnerDrawCellEventArgs(C1FlexGridBase grid, Graphics graphics, int row, int col, Rectangle bounds,
            CellStyle style, string text, Image image)
        {
            m_grid = grid;
            Graphics = graphics;
            Row = row;
            Col = col;
            Bounds = bounds;
            Style = style;
            Text = text;
            Image = image;
        }

        public Graphics Graphics { get; private set; }
        public int Row { get; private set; }
        public int Col { get; private set; }
        public Rectangle Bounds { get; private set; }
        public CellStyle Style { get; set; }
        public string Text { get; set; }
        public Image Image { get; set; }
        public bool Handled { get; set; }

        /// <summary>Paints the parts; the grid then leaves the cell to the handler.</summary>
        public void DrawCell(DrawCellFlags flags)
        {
            m_grid.DrawCellParts(Graphics, Bounds, Style, Text, Image, flags);
            Handled = true;
        }

        public void DrawCell()
        {
            DrawCell(DrawCellFlags.All);
        }
    }
}
