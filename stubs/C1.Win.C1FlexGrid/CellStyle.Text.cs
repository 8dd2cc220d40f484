// Stand-in for ComponentOne C1FlexGrid: the text settings of a style.
namespace C1.Win.C1FlexGrid
{
    public partial class CellStyle
    {
        private TextAlignEnum? m_textAlign;

        /// <summary>The alignment of the cells' text; the column's alignment when the style sets none.</summary>
        public TextAlignEnum TextAlign
        {
            get { return m_textAlign ?? (Parent != null ? Parent.TextAlign : TextAlignEnum.LeftCenter); }
            set { m_textAlign = value; Changed(); }
        }

        internal bool HasTextAlign
        {
            get { return m_textAlign.HasValue || (Parent != null && Parent.HasTextAlign); }
        }

        public TextDirectionEnum TextDirection { get; set; }

        public DisplayEnum Display { get; set; }

        public int ImageSpacing { get; set; }
    }
}
