// Stand-in for PlexityHide.GTP (not served): a cell of a grid node (or a column header).
using System.ComponentModel;
using System.Drawing;

namespace PlexityHide.GTP
{
    public class Cell
    {
        private CellLayout m_layout;

        internal Cell(GridNode node, GridColumn column)
        {
            Node = node;
            Column = column;
            Content = new CellContent(this);
        }

        private GridNode Node { get; set; }

        private GridColumn Column { get; set; }

        public CellContent Content { get; private set; }

        /// <summary>The cell's own layout, else the grid's layout named by the column.</summary>
        public CellLayout Layout
        {
            get
            {
                if (m_layout != null)
                {
                    return m_layout;
                }
                Grid grid = Column.Grid ?? (Node == null ? null : Node.Grid);
                CellLayout named = grid == null ? null : grid.CellLayouts.GetFromName(Column.LayoutName);
                return named ?? (m_layout = new CellLayout());
            }
            set { m_layout = value; }
        }

        /// <summary>The cell's rectangle in the grid.</summary>
        public Rectangle CellBorderRect
        {
            get
            {
                Grid grid = Column.Grid;
                int left = grid == null ? 0 : grid.ColumnLeft(Column);
                if (Node == null)
                {
                    return new Rectangle(left, 0, Column.Width, grid == null ? 0 : grid.HeaderHeight);
                }
                Rectangle row = Node.Rect();
                return new Rectangle(left, row.Top, Column.Width, row.Height);
            }
        }

        internal object BoundValue()
        {
            if (Node == null || Node.ListItem == null || string.IsNullOrEmpty(Column.DataSourceColumn))
            {
                return Node == null ? Column.Title : null;
            }
            PropertyDescriptor property = TypeDescriptor.GetProperties(Node.ListItem).Find(Column.DataSourceColumn, true);
            return property == null ? null : property.GetValue(Node.ListItem);
        }
    }
}
