// Stand-in for PlexityHide.GTP (not served): the node grid left of the time item area: a header
// row with the column titles, then the visible nodes (sub nodes of expanded nodes indented).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PlexityHide.GTP
{
    public class Grid : Control
    {
        private object m_rootNodesDataSource;
        private List<GridNode> m_visibleNodes = new List<GridNode>();

        internal Grid(Gantt gantt)
        {
            Gantt = gantt;
            DoubleBuffered = true;
            BackColor = Color.White;
            Columns = new GridColumnCollection(this);
            CellLayouts = new CellLayoutCollection();
            RootNodes = new GridNodeCollection(this, null);
            DefaultColumn = new GridColumn { Title = string.Empty, Width = 200 };
            DefaultColumn.Grid = this;
            HasHeader = true;
            ScrollbarNodes = new VScrollBar { Dock = DockStyle.Right };
            ScrollbarNodes.ValueChanged += (sender, e) => Gantt.Relayout();
            Controls.Add(ScrollbarNodes);
        }

        internal Gantt Gantt { get; private set; }

        /// <summary>The column of the cells of a grid without columns.</summary>
        internal GridColumn DefaultColumn { get; private set; }

        public GridColumnCollection Columns { get; private set; }

        public CellLayoutCollection CellLayouts { get; private set; }

        public GridNodeCollection RootNodes { get; private set; }

        /// <summary>The grid's node structure (its root nodes).</summary>
        public Grid GridStructure
        {
            get { return this; }
        }

        public VScrollBar ScrollbarNodes { get; private set; }

        public bool HasHeader { get; set; }
        public bool AutoCreateColumnsFromDataset { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public Color BottomColor { get; set; }
        public bool DrawPyjamas { get; set; }
        public Color PyjamasColor { get; set; }
        public Color PyjamasGradientColor { get; set; }
        public ImageList ImageList { get; set; }
        public string RootNodes_DataMember { get; set; }

        /// <summary>The list the root nodes are made from (one per item).</summary>
        public object RootNodes_DataSource
        {
            get { return m_rootNodesDataSource; }
            set
            {
                m_rootNodesDataSource = value;
                RootNodes.Bind(value);
            }
        }

        public event BeforeEditCellHandler OnBeforeEditCell;

        internal int HeaderHeight
        {
            get { return HasHeader ? 20 : 0; }
        }

        /// <summary>How far the grid is scrolled: the top of the first shown node below the header.</summary>
        internal int ScrollOffset
        {
            get
            {
                int index = Math.Min(ScrollbarNodes.Value, m_visibleNodes.Count - 1);
                return index <= 0 ? 0 : m_visibleNodes[index].Top - HeaderHeight;
            }
        }

        internal IList<GridNode> VisibleNodes
        {
            get { return m_visibleNodes; }
        }

        internal IEnumerable<GridColumn> ShownColumns
        {
            get { return Columns.Count == 0 ? new[] { DefaultColumn } : Columns.Where(c => !c.Hide); }
        }

        internal int ColumnLeft(GridColumn column)
        {
            int left = 0;
            foreach (GridColumn shown in ShownColumns)
            {
                if (shown == column)
                {
                    return left;
                }
                left += shown.Width;
            }
            return left;
        }

        /// <summary>Lays the visible nodes out, each as high as its row's items need.</summary>
        internal void Relayout()
        {
            m_visibleNodes = new List<GridNode>();
            AddVisible(RootNodes);
            int top = HeaderHeight;
            foreach (GridNode node in m_visibleNodes)
            {
                int baseHeight = Math.Max(node.GetCell(0).Layout.MinHeight, 18);
                node.Top = top;
                node.Height = node.Row.Arrange(baseHeight);
                top += node.Height;
            }
            ScrollbarNodes.Maximum = Math.Max(m_visibleNodes.Count - 1, 0);
            ScrollbarNodes.LargeChange = 1;
            Invalidate();
            Gantt.TimeItemArea.Invalidate();
        }

        private void AddVisible(IEnumerable<GridNode> nodes)
        {
            foreach (GridNode node in nodes.Where(n => n.Visible))
            {
                m_visibleNodes.Add(node);
                if (node.Expanded)
                {
                    AddVisible(node.SubNodes);
                }
            }
        }

        internal void ScrollTo(GridNode node)
        {
            int index = m_visibleNodes.IndexOf(node);
            if (index >= 0 && index <= ScrollbarNodes.Maximum)
            {
                ScrollbarNodes.Value = index;
            }
        }

        internal GridNode NodeFromY(int y)
        {
            return m_visibleNodes.FirstOrDefault(n => n.Rect().Top <= y && y < n.Rect().Bottom);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (StringFormat format = new StringFormat { Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap, LineAlignment = StringAlignment.Center })
            {
                foreach (GridNode node in m_visibleNodes)
                {
                    Rectangle row = node.Rect();
                    if (row.Bottom < HeaderHeight || row.Top > Height)
                    {
                        continue;
                    }
                    foreach (GridColumn column in ShownColumns)
                    {
                        Cell cell = node.GetCell(Columns.IndexOf(column) < 0 ? 0 : Columns.IndexOf(column));
                        Rectangle rect = cell.CellBorderRect;
                        int indent = column == ShownColumns.First() ? node.Level * 12 : 0;
                        object value = cell.Content.Value;
                        if (column.Type == CellType.Boolean_Default_Checkbox)
                        {
                            ControlPaint.DrawCheckBox(e.Graphics, rect.X + 2, rect.Y + 2, 13, 13, true.Equals(value) ? ButtonState.Checked : ButtonState.Normal);
                        }
                        else
                        {
                            using (Brush brush = new SolidBrush(cell.Layout.FontColor))
                            {
                                e.Graphics.DrawString(Convert.ToString(value), cell.Layout.Font, brush, new RectangleF(rect.X + 2 + indent, rect.Y, rect.Width - 4 - indent, rect.Height), format);
                            }
                        }
                    }
                    e.Graphics.DrawLine(Pens.LightGray, 0, row.Bottom - 1, Width, row.Bottom - 1);
                }
                if (HasHeader)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Control, 0, 0, Width, HeaderHeight);
                    foreach (GridColumn column in ShownColumns)
                    {
                        Rectangle rect = column.ColumnCell.CellBorderRect;
                        e.Graphics.DrawString(column.Title, Font, SystemBrushes.ControlText, new RectangleF(rect.X + 2, 0, rect.Width - 4, HeaderHeight), format);
                        e.Graphics.DrawLine(SystemPens.ControlDark, rect.Right - 1, 0, rect.Right - 1, HeaderHeight);
                    }
                }
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            int value = ScrollbarNodes.Value - Math.Sign(e.Delta);
            ScrollbarNodes.Value = Math.Max(0, Math.Min(ScrollbarNodes.Maximum, value));
        }

        /// <summary>A double click on an editable cell announces its editing (the project shows its own editor).</summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            GridNode node = NodeFromY(e.Y);
            GridColumn column = ShownColumns.FirstOrDefault(c => ColumnLeft(c) <= e.X && e.X < ColumnLeft(c) + c.Width);
            if (node != null && column != null && !column.ReadOnly && OnBeforeEditCell != null)
            {
                OnBeforeEditCell(this, new BeforeEditEventArgs(node.GetCell(Math.Max(Columns.IndexOf(column), 0))));
            }
        }
    }
}
