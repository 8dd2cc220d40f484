// Stand-in for Aspose.Cells (not to be had): the outline of a shape.
namespace Aspose.Cells.Drawing
{
    public class LineFormat
    {
        public LineFormat()
        {
            IsVisible = true;
        }

        public bool IsVisible { get; set; }
    }
}
