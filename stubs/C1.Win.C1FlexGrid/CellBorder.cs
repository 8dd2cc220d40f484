// Stand-in for ComponentOne C1FlexGrid: the border part of a cell style.
namespace C1.Win.C1FlexGrid
{
    public class CellBorder
    {
        private readonly CellStyle m_owner;
        internal BorderStyleEnum? m_style;

        internal CellBorder(CellStyle owner)
        {
            m_owner = owner;
        }

        public BorderDirEnum Direction { get; set; }

        /// <summary>The width of the lines; 0 draws none.</summary>
        public int Width { get; set; } = 1;

        public BorderStyleEnum Style
        {
            get
            {
                if (m_style.HasValue) return m_style.Value;
                return m_owner.Parent != null ? m_owner.Parent.Border.Style : BorderStyleEnum.Flat;
            }
            set { m_style = value; m_owner.Changed(); }
        }
    }
}
