// Stand-in for Aspose.Cells (not to be had): the inner margins of a text box (points).
namespace Aspose.Cells.Drawing
{
    public class TextFrame
    {
        public double TopMarginPt { get; set; }
        public double BottomMarginPt { get; set; }
        public double LeftMarginPt { get; set; }
        public double RightMarginPt { get; set; }
    }
}
