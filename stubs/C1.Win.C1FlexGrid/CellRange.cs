// Stand-in for ComponentOne C1FlexGrid: a block of cells from (r1, c1) to (r2, c2); setting a value
// sets it on every cell of the block, reading gives the value of the first cell.
using System;
using System.Drawing;

namespace C1.Win.C1FlexGrid
{
    public partial struct CellRange
    {
        public int r1;
        public int c1;
        public int r2;
        public int c2;
        private readonly C1FlexGridBase m_grid;

        internal CellRange(C1FlexGridBase grid, int row1, int col1, int row2, int col2)
        {
            m_grid = grid;
            r1 = row1;
            c1 = col1;
            r2 = row2;
            c2 = col2;
        }

        public int TopRow { get { return Math.Min(r1, r2); } }
        public int BottomRow { get { return Math.Max(r1, r2); } }
        public int LeftCol { get { return Math.Min(c1, c2); } }
        public int RightCol { get { return Math.Max(c1, c2); } }

        public bool IsSingleCell
        {
            get { return r1 == r2 && c1 == c2; }
        }

        public bool Contains(int row, int col)
        {
            return row >= TopRow && row <= BottomRow && col >= LeftCol && col <= RightCol;
        }

        /// <summary>Swaps the corners so r1 &lt;= r2 and c1 &lt;= c2.</summary>
        public void Normalize()
        {
            int top = TopRow, bottom = BottomRow, left = LeftCol, right = RightCol;
            r1 = top;
            r2 = bottom;
            c1 = left;
            c2 = right;
        }

        public object Data
        {
            get { return m_grid.GetData(r1, c1); }
            set
            {
                foreach (var cell in Cells(true)) cell.Data = value;
                m_grid.Invalidate();
            }
        }

        public Image Image
        {
            get { var cell = m_grid.GetCellInfo(r1, c1, false); return cell == null ? null : cell.Image; }
            set
            {
                foreach (var cell in Cells(true)) cell.Image = value;
                m_grid.Invalidate();
            }
        }

        public CellStyle Style
        {
            get { var cell = m_grid.GetCellInfo(r1, c1, false); return cell == null ? null : cell.Style; }
            set
            {
                foreach (var cell in Cells(true)) cell.Style = value;
                m_grid.Invalidate();
            }
        }

        public object UserData
        {
            get { var cell = m_grid.GetCellInfo(r1, c1, false); return cell == null ? null : cell.UserData; }
            set
            {
                foreach (var cell in Cells(true)) cell.UserData = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Row.CellInfo> Cells(bool create)
        {
            for (int r = TopRow; r <= BottomRow; r++)
                for (int c = LeftCol; c <= RightCol; c++)
                    yield return m_grid.GetCellInfo(r, c, create);
        }
    }
}
