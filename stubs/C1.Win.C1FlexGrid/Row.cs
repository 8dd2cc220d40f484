// Stand-in for ComponentOne C1FlexGrid: a grid row; it also holds the values of its cells.
using System.Collections.Generic;

namespace C1.Win.C1FlexGrid
{
    public partial class Row : RowCol
    {
        private int m_height = -1;
        internal readonly Dictionary<Column, CellInfo> Cells = new Dictionary<Column, CellInfo>();
        internal RowCollection Collection;

        public override int Index
        {
            get { return Collection == null ? -1 : Collection.IndexOf(this); }
        }

        /// <summary>The item of the grid's DataSource this row shows; null for unbound rows.</summary>
        public object DataSource { get; internal set; }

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
