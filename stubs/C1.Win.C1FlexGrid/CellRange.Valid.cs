// Stand-in for ComponentOne C1FlexGrid: whether a range lies within its grid.
namespace C1.Win.C1FlexGrid
{
    public partial struct CellRange
    {
        public bool IsValid
        {
            get { return TopRow >= 0 && LeftCol >= 0 && (m_grid == null || (BottomRow < m_grid.Rows.Count && RightCol < m_grid.Cols.Count)); }
        }
    }
}
