// Stand-in for Aspose.Cells (not to be had): a text box anchored at a cell (see TextBoxCollection).
namespace Aspose.Cells.Drawing
{
    public class TextBox
    {
        internal TextBox(Cell anchor)
        {
            Anchor = anchor;
            Font = new Font();
            FillFormat = new FillFormat();
            LineFormat = new LineFormat();
            TextFrame = new TextFrame();
        }

        internal Cell Anchor { get; private set; }

        public string Text { get; set; }
        public int Top { get; set; }
        public int Left { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public double TopCM { get; set; }
        public double LeftCM { get; set; }
        public double WidthCM { get; set; }
        public double HeightCM { get; set; }
        public Font Font { get; private set; }
        public FillFormat FillFormat { get; private set; }
        public LineFormat LineFormat { get; private set; }
        public TextFrame TextFrame { get; private set; }
        public TextAlignmentType TextHorizontalAlignment { get; set; }

        /// <summary>The font of a run of the box's text.</summary>
        public FontSetting Characters(int startIndex, int length)
        {
            return new FontSetting(new Font());
        }
    }
}
