// Stand-in for Aspose.Cells (not to be had): the fill of a shape.
using System.Drawing;

namespace Aspose.Cells.Drawing
{
    public class FillFormat
    {
        public FillFormat()
        {
            IsVisible = true;
        }

        public bool IsVisible { get; set; }
        public Color ForeColor { get; set; }
    }
}
