// Stand-in for ComponentOne C1FlexGrid: what rows and columns have in common.
namespace C1.Win.C1FlexGrid
{
    public abstract class RowCol
    {
        private bool m_visible = true;
        private CellStyle m_style;
        internal C1FlexGridBase Grid;

        public bool Visible
        {
            get { return m_visible; }
            set
            {
                if (m_visible == value) return;
                m_visible = value;
                if (Grid != null) Grid.LayoutChanged();
            }
        }

        public abstract int Index { get; }

        /// <summary>Style of the cells of this row or column that have no style of their own.</summary>
        public CellStyle Style
        {
            get { return m_style; }
            set { m_style = value; if (Grid != null) Grid.Invalidate(); }
        }

        public object UserData { get; set; }
    }
}
