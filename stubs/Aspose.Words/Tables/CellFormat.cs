// Stand-in for Aspose.Words (not to be had): cell formatting (sizes in points).
using Aspose.Words;

namespace Aspose.Words.Tables
{
    /// <summary>
    /// Keeps a cell's formatting in settable properties; Clone copies them and replaces shading and
    /// borders with their own Clone results. Unlike Aspose.Words, it has no PreferredWidth or
    /// HorizontalMerge.
    /// </summary>
    public class CellFormat
    {
        private Shading m_shading = new Shading();
        private BorderCollection m_borders = new BorderCollection();

        public CellFormat()
        {
            LeftPadding = 5.4;
            RightPadding = 5.4;
            WrapText = true;
        }

        public double Width { get; set; }
        public bool WrapText { get; set; }
        public bool FitText { get; set; }
        public double TopPadding { get; set; }
        public double BottomPadding { get; set; }
        public double LeftPadding { get; set; }
        public double RightPadding { get; set; }
        public CellVerticalAlignment VerticalAlignment { get; set; }
        public TextOrientation Orientation { get; set; }
        public CellMerge VerticalMerge { get; set; }

        public Shading Shading
        {
            get { return m_shading; }
        }

        public BorderCollection Borders
        {
            get { return m_borders; }
        }

        internal CellFormat Clone()
        {
            var clone = (CellFormat)MemberwiseClone();
            clone.m_shading = m_shading.Clone();
            clone.m_borders = m_borders.Clone();
            return clone;
        }
    }
}
