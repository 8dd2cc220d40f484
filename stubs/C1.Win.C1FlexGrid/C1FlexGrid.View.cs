// Stand-in for ComponentOne C1FlexGrid: view settings and events of the grid: updates, scrolling to
// a row or column, sizing to the content, the cell under the mouse, the selection of list box mode.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public partial class C1FlexGridBase
    {
        private int m_enterRow = -1, m_enterCol = -1;

        public event RowColEventHandler MouseLeaveCell;
        public event RowColEventHandler AfterResizeColumn;
        public event RangeEventHandler BeforeScroll;
        public event RangeEventHandler AfterScroll;
        public event EventHandler SelChange;

        public Util.BaseControls.BorderStyleEnum BorderStyle { get; set; }
        public bool AutoResize { get; set; }

        public void BeginUpdate()
        {
            Redraw = false;
        }

        public void EndUpdate()
        {
            Redraw = true;
        }

        /// <summary>The first scrollable column shown.</summary>
        public int LeftCol
        {
            get { return FirstShown(Cols.Count, Cols.Fixed, c => Cols[c].Left - FixedWidth, m_hScroll.Value); }
            set { if (value >= Cols.Fixed && value < Cols.Count) ScrollPosition = new Point(-(Cols[value].Left - FixedWidth), ScrollPosition.Y); }
        }

        /// <summary>The first scrollable row shown.</summary>
        public int TopRow
        {
            get { return FirstShown(Rows.Count, Rows.Fixed, r => Rows[r].Top - FixedHeight, m_vScroll.Value); }
            set { if (value >= Rows.Fixed && value < Rows.Count) ScrollPosition = new Point(ScrollPosition.X, -(Rows[value].Top - FixedHeight)); }
        }

        /// <summary>The last scrollable row shown (at least partly).</summary>
        public int BottomRow
        {
            get
            {
                int bottom = m_vScroll.Value + ScrollableRectangle.Height;
                int last = TopRow;
                for (int r = TopRow; r < Rows.Count && Rows[r].Top - FixedHeight < bottom; r++)
                    last = r;
                return last;
            }
        }

        private static int FirstShown(int count, int fixedCount, Func<int, int> start, int scroll)
        {
            for (int i = fixedCount; i < count; i++)
                if (start(i) >= scroll) return i;
            return fixedCount;
        }

        /// <summary>The area the scrollable cells are drawn in.</summary>
        public Rectangle ScrollableRectangle
        {
            get
            {
                Rectangle area = DataArea;
                return new Rectangle(area.X + FixedWidth, area.Y + FixedHeight, Math.Max(0, area.Width - FixedWidth), Math.Max(0, area.Height - FixedHeight));
            }
        }

        public HitTestInfo HitTest(int x, int y)
        {
            int row, col;
            HitTest(new Point(x, y), out row, out col);
            HitTestTypeEnum type = row < 0 || col < 0 ? HitTestTypeEnum.None
                : row < Rows.Fixed && col >= Cols.Fixed ? HitTestTypeEnum.ColumnHeader
                : col < Cols.Fixed && row >= Rows.Fixed ? HitTestTypeEnum.RowHeader
                : row < Rows.Fixed ? HitTestTypeEnum.FixedCell : HitTestTypeEnum.Cell;
            return new HitTestInfo(type, row, col);
        }

        public void AutoSizeRow(int row)
        {
            if (row < 0 || row >= Rows.Count) return;
            int height = Rows.DefaultSize;
            for (int col = 0; col < Cols.Count; col++)
            {
                string text = GetDisplayText(row, col);
                // Measures every cell with the grid's Font, whatever its style's font, and adds 4
                // pixels; C1FlexGrid measures each cell with its own style.
                height = Math.Max(height, TextRenderer.MeasureText(text, Font, new Size(Math.Max(Cols[col].WidthDisplay, 1), 0), TextFormatFlags.WordBreak).Height + 4);
            }
            Rows[row].Height = height;
        }

        private void OnSelectionChanged(bool cursorMoved, CellRange oldRange, CellRange newRange)
        {
            if (SelectionMode == SelectionModeEnum.ListBox)
            {
                for (int r = Rows.Fixed; r < Rows.Count; r++)
                    Rows[r].Selected = r >= newRange.TopRow && r <= newRange.BottomRow;
            }
            if (cursorMoved && AfterRowColChange != null) AfterRowColChange(this, new RangeEventArgs(oldRange, newRange));
            if (SelChange != null) SelChange(this, EventArgs.Empty);
        }

        private void OnSetupEditor(int row, int col)
        {
            if (SetupEditor != null) SetupEditor(this, new RowColEventArgs(row, col));
        }

        private void OnScrolled()
        {
            var range = new CellRange(this, TopRow, LeftCol, TopRow, LeftCol);
            if (AfterScroll != null) AfterScroll(this, new RangeEventArgs(range, range));
            Invalidate();
        }

        /// <summary>Announces the cell the mouse leaves and the one it enters.</summary>
        private void OnMouseCell(int row, int col)
        {
            if (row == m_enterRow && col == m_enterCol) return;
            if (m_enterRow >= 0 && m_enterCol >= 0 && MouseLeaveCell != null) MouseLeaveCell(this, new RowColEventArgs(m_enterRow, m_enterCol));
            m_enterRow = row;
            m_enterCol = col;
            if (row >= 0 && col >= 0 && MouseEnterCell != null) MouseEnterCell(this, new RowColEventArgs(row, col));
        }
    }
}
