// Stand-in for PlexityHide.GTP (not served): a row of the node grid, with its Gantt row and sub nodes.
using System.Collections.Generic;
using System.Drawing;

namespace PlexityHide.GTP
{
    public class GridNode
    {
        private readonly Dictionary<GridColumn, Cell> m_cells = new Dictionary<GridColumn, Cell>();
        private object m_subNodesDataSource;
        private bool m_expanded = true;
        private bool m_visible = true;

        internal GridNode(Grid grid, GridNode parent)
        {
            Grid = grid;
            ParentNode = parent;
            SubNodes = new GridNodeCollection(grid, this);
            Row = new GanttRow(this);
        }

        internal Grid Grid { get; private set; }

        internal GanttRow Row { get; private set; }

        /// <summary>The item of the bound list the node was made for.</summary>
        internal object ListItem { get; set; }

        /// <summary>Top and height of the node in the grid (header included), set by the grid's layout.</summary>
        internal int Top { get; set; }

        internal int Height { get; set; }

        public GridNode ParentNode { get; private set; }

        public GridNodeCollection SubNodes { get; private set; }

        public object UserReference { get; set; }

        public bool Expanded
        {
            get { return m_expanded; }
            set
            {
                m_expanded = value;
                Grid.Relayout();
            }
        }

        public bool Visible
        {
            get { return m_visible; }
            set
            {
                m_visible = value;
                Grid.Relayout();
            }
        }

        /// <summary>The list the sub nodes are made from (one per item).</summary>
        public object SubNodes_DataSource
        {
            get { return m_subNodesDataSource; }
            set
            {
                m_subNodesDataSource = value;
                SubNodes.Bind(value);
            }
        }

        public Cell GetCell(int column)
        {
            GridColumn gridColumn = column < Grid.Columns.Count ? Grid.Columns[column] : Grid.DefaultColumn;
            Cell cell;
            if (!m_cells.TryGetValue(gridColumn, out cell))
            {
                m_cells[gridColumn] = cell = new Cell(this, gridColumn);
            }
            return cell;
        }

        public void SetCellLayoutOnAll(CellLayout layout)
        {
            for (int i = 0; i < System.Math.Max(Grid.Columns.Count, 1); i++)
            {
                GetCell(i).Layout = layout;
            }
            Grid.Relayout();
        }

        /// <summary>Scrolls the grid so the node is shown.</summary>
        public void MakeSureVisible()
        {
            Grid.ScrollTo(this);
        }

        /// <summary>The node's rectangle in the grid (header included).</summary>
        public Rectangle Rect()
        {
            return new Rectangle(0, Top - Grid.ScrollOffset, Grid.Width, Height);
        }

        internal int Level
        {
            get { return ParentNode == null ? 0 : ParentNode.Level + 1; }
        }
    }
}
