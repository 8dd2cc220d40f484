// Stand-in for Aspose.Cells (not to be had): one edge of a cell border.
using System.Drawing;

namespace Aspose.Cells
{
    public class Border
    {
        public Border()
        {
            Color = Color.Black;
        }

        public CellBorderType LineStyle { get; set; }
        public Color Color { get; set; }
    }
}
