// Stand-in for ComponentOne C1FlexGrid: a grid row; it also holds the values of its cells.
using System.Collections.Generic;

namespace C1.Win.C1FlexGrid
{
    public partial class Row : RowCol
    {
        private int m_height = -1;
        internal readonly Dictionary<Column, CellInfo> Cells = new Dictionary<Column, CellInfo>();
        internal RowCollection Collection;

        /// <summary>Whether cells of the row may merge (kept; the stand-in merges only the grid's MergedRanges).</summary>
        public bool AllowMerging { get; set; }

        /// <summary>The item of the grid's DataSource the row shows; null for other rows.</summary>
        public object DataSource { get; internal set; }

        private Node m_node;

        /// <summary>Whether the row is a node of the outline (made by InsertNode, Subtotal or set).</summary>
        public bool IsNode
        {
            get { return m_node != null; }
            set { m_node = value ? (m_node ?? new Node(this, 0)) : null; }
        }

        /// <summary>The row's outline node; null when the row is no node.</summary>
        public Node Node
        {
            get { return m_node; }
            internal set { m_node = value; }
        }

        /// <summary>Whether Subtotal made the row (Subtotal(AggregateEnum.Clear) removes those).</summary>
        internal bool IsSubtotal;

        public override int Index
        {
            get { return Collection == null ? -1 : Collection.IndexOf(this); }
        }

        /// <summary>False keeps the row's cells from being edited.</summary>
        public bool AllowEditing { get; set; } = true;

        /// <summary>-1 means the collection's DefaultSize.</summary>
        public int Height
        {
            get { return m_height; }
            set
            {
                if (m_height == value) return;
                m_height = value;
                if (Grid != null) Grid.LayoutChanged();
            }
        }

        /// <summary>Height actually used for layout (hidden rows take no space).</summary>
        public int HeightDisplay
        {
            get { return !Visible ? 0 : (m_height < 0 ? Collection.DefaultSize : m_height); }
        }

        /// <summary>Top edge in the grid's unscrolled content coordinates.</summary>
        public int Top
        {
            get { return Collection.GetStart(Index); }
        }

        public int Bottom
        {
            get { return Top + HeightDisplay; }
        }

        /// <summary>The value of the row's cell in the column.</summary>
        public object this[int col]
        {
            get { return Grid.GetData(Index, col); }
            set { Grid.SetData(Index, col, value); }
        }

        internal CellInfo GetCell(Column col, bool create)
        {
            CellInfo cell;
            if (!Cells.TryGetValue(col, out cell) && create)
            {
                cell = new CellInfo();
                Cells[col] = cell;
            }
            return cell;
        }

        internal class CellInfo
        {
            public object Data;
            public CellStyle Style;
            public System.Drawing.Image Image;
            public object UserData;
            public CheckEnum Check;
        }
    }
}
