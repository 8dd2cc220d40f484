using System.Drawing;

namespace Jalbeno.Framework.Forms
{
    /// <summary>Drawing of the grids' marks on a cell's graphics.</summary>
    public static class GraphicsExtensions
    {
        /// <summary>Draws the notes sign of a cell (GridManager.DrawNotesSign).</summary>
        public static void DrawNotesSign(this Graphics g, Brush brush, Point zeroPoint, int width, GridManager.GridManager.Corner corner)
        {
            GridManager.GridManager.DrawNotesSign(g, brush, zeroPoint, width, corner);
        }
    }
}
