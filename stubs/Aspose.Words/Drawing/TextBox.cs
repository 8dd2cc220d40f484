// Stand-in for Aspose.Words (not to be had): the inner margins of a text box (points).
namespace Aspose.Words.Drawing
{
    public class TextBox
    {
        public double InternalMarginTop { get; set; }
        public double InternalMarginBottom { get; set; }
        public double InternalMarginLeft { get; set; }
        public double InternalMarginRight { get; set; }
    }
}
