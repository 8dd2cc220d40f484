// Stand-in for ComponentOne C1FlexGrid: further options, cell user data and images, the outline tree,
// sorting. Options the stand-in does not act on are kept for the caller.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public partial class C1FlexGridBase
    {
        private GridTree m_tree;
        private int m_sortCol = -1;
        private SortFlags m_sortOrder;

        public event RangeEventHandler AfterRowColChange;
        public event RowColEventHandler MouseEnterCell;
        public event RowColEventHandler SetupEditor;
        public event SortColEventHandler BeforeSort;
        public event GetErrorInfoEventHandler GetCellErrorInfo;

        /// <summary>Raised after the user filtered the grid (the stand-in offers no filter editor).</summary>
        public event EventHandler AfterFilter;

        public bool AllowFiltering { get; set; }
        public AllowMergingEnum AllowMergingFixed { get; set; }
        public ScrollFlags ScrollOptions { get; set; }
        public KeyActionEnum KeyActionEnter { get; set; }
        public SelectionModeEnum SelectionMode { get; set; }
        public EditFlags EditOptions { get; set; }

        public GridTree Tree
        {
            get { return m_tree ?? (m_tree = new GridTree(this)); }
        }

        public object GetUserData(int row, int col)
        {
            var cell = GetCellInfo(row, col, false);
            return cell == null ? null : cell.UserData;
        }

        public void SetUserData(int row, int col, object userData)
        {
            var cell = GetCellInfo(row, col, true);
            if (cell != null) cell.UserData = userData;
        }

        public void SetCellImage(int row, int col, Image image)
        {
            var cell = GetCellInfo(row, col, true);
            if (cell == null) return;
            cell.Image = image;
            Invalidate();
        }

        /// <summary>Fits the column's width to its longest text.</summary>
        public void AutoSizeCol(int col)
        {
            int width = 20;
            // Every row's display text is measured in the grid's own Font, plus 6 pixels, with at
            // least 20. C1FlexGrid also takes into account each cell's style, such as its font and
            // image.
            for (int row = 0; row < Rows.Count; row++)
                width = Math.Max(width, TextRenderer.MeasureText(GetDataDisplay(row, col), Font).Width + 6);
            Cols[col].Width = width;
        }

        /// <summary>Fits each row's height to its highest text.</summary>
        public void AutoSizeRows()
        {
            foreach (Row row in Rows)
            {
                int height = Rows.DefaultSize;
                for (int col = 0; col < Cols.Count; col++)
                {
                    if (!Cols[col].Visible) continue;
                    Size size = TextRenderer.MeasureText(GetDataDisplay(row.Index, col), Font, new Size(Cols[col].WidthDisplay, 0), TextFormatFlags.WordBreak);
                    height = Math.Max(height, size.Height + 4);
                }
                row.Height = height;
            }
        }

        /// <summary>Sorts the scrollable rows by the values (AsDisplayed: the shown texts) of the column.</summary>
        public void Sort(SortFlags order, int col)
        {
            var rows = new List<Row>();
            for (int i = Rows.Fixed; i < Rows.Count; i++) rows.Add(Rows[i]);
            Func<Row, object> key = (order & SortFlags.AsDisplayed) != 0
                ? (Func<Row, object>)(r => GetDataDisplay(r.Index, col))
                : r => GetData(r.Index, col);
            var keys = new Dictionary<Row, object>();
            foreach (Row row in rows) keys[row] = key(row);
            Comparison<Row> compare = (a, b) => CompareValues(keys[a], keys[b], (order & SortFlags.IgnoreCase) != 0);
            var sorted = new List<Row>(rows);
            // A stable sort: rows with equal values keep their order.
            var position = new Dictionary<Row, int>();
            for (int i = 0; i < rows.Count; i++) position[rows[i]] = i;
            sorted.Sort((a, b) =>
            {
                int result = compare(a, b);
                if ((order & SortFlags.Descending) != 0) result = -result;
                return result != 0 ? result : position[a].CompareTo(position[b]);
            });
            Rows.Reorder(Rows.Fixed, sorted);
        }

        private static int CompareValues(object a, object b, bool ignoreCase)
        {
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            if (a is string || b is string)
                return string.Compare(Convert.ToString(a), Convert.ToString(b), ignoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture);
            IComparable comparable = a as IComparable;
            return comparable != null && a.GetType() == b.GetType() ? comparable.CompareTo(b) : string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture);
        }

        /// <summary>A click on a header cell: BeforeSort may take over, else the column is sorted, ascending first.</summary>
        private void SortByHeader(int col)
        {
            SortFlags order = m_sortCol == col && m_sortOrder == SortFlags.Ascending ? SortFlags.Descending : SortFlags.Ascending;
            var e = new SortColEventArgs(col, order);
            if (BeforeSort != null) BeforeSort(this, e);
            if (e.Cancel) return;
            if (!e.Handled) Sort(e.Order, col);
            m_sortCol = col;
            m_sortOrder = e.Order;
        }
    }
}
