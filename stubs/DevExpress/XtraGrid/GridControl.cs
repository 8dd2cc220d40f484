// Stand-in for DevExpress.XtraGrid.GridControl (DevExpress): shows its main GridView on a Windows
// Forms DataGridView in virtual mode (read only; a header click sorts the view's DataView), with
// the view caption, a group panel bar, a find panel that shows only the rows where a cell's text
// holds the text searched for (after the view's FindDelay), the view's row context menu and
// tooltips from its ToolTipController. Row handles are indexes into the view's DataView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : UserControl, ISupportInitialize
    {
        private readonly Label m_caption = new Label { Dock = DockStyle.Top, TextAlign = ContentAlignment.MiddleCenter, Height = 22 };
        /// <summary>
        /// In this stub the group panel is an empty bar, and dropping a column header on it groups
        /// nothing; DevExpress groups the rows by that column.
        /// </summary>
        private readonly Panel m_groupPanel = new Panel { Dock = DockStyle.Top, Height = 26, BackColor = SystemColors.ControlDark };
        private readonly Panel m_findPanel = new Panel { Dock = DockStyle.Top, Height = 28 };
        private readonly TextBox m_findBox = new TextBox { Dock = DockStyle.Fill };
        private readonly Timer m_findTimer = new Timer();
        private List<int> m_rowHandles = new List<int>();
        private object m_dataSource;
        private GridView m_mainView;

        public GridControl()
        {
            // The grid is read only in this stub; DevExpress grid views can be edited by default.
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToOrderColumns = true,
                ShowCellToolTips = false,
                VirtualMode = true,
                SelectionMode = DataGridViewSelectionMode.CellSelect,
            };
            Grid.CellFormatting += Grid_CellFormatting;
            Grid.CellMouseDown += Grid_CellMouseDown;
            Grid.MouseMove += Grid_MouseMove;
            Grid.KeyDown += (sender, e) => OnKeyDown(e);
            Grid.CellValueNeeded += Grid_CellValueNeeded;
            Grid.ColumnHeaderMouseClick += Grid_ColumnHeaderMouseClick;
            m_findBox.TextChanged += (sender, e) => { m_findTimer.Stop(); m_findTimer.Interval = Math.Max(1, m_mainView.OptionsFind.FindDelay); m_findTimer.Start(); };
            m_findTimer.Tick += (sender, e) => { m_findTimer.Stop(); ShowRows(); };
            m_caption.Font = new Font(Font, FontStyle.Bold);

            m_findPanel.Controls.Add(m_findBox);
            Controls.Add(Grid);
            Controls.Add(m_findPanel);
            Controls.Add(m_groupPanel);
            Controls.Add(m_caption);
            ViewCollection = new List<BaseView>();
        }

        /// <summary>Raised for detail views, which the stand-in does not create.</summary>
        public event ViewOperationEventHandler ViewRegistered;

        internal DataGridView Grid { get; private set; }

        public GridView MainView
        {
            get { return m_mainView; }
            // MainView starts null in this stub, so it must be set before DataSource; DevExpress
            // creates a default view.
            set
            {
                m_mainView = value;
                m_mainView.GridControl = this;
                UpdateView();
            }
        }

        /// <summary>
        /// This always gives the main view, while DevExpress gives the focused detail view when one
        /// has focus.
        /// </summary>
        public BaseView FocusedView
        {
            get { return m_mainView; }
        }

        public List<BaseView> ViewCollection { get; private set; }

        public ToolTipController ToolTipController { get; set; }

        /// <summary>A DataTable or DataView, shown by the main view.</summary>
        public object DataSource
        {
            get { return m_dataSource; }
            // Only a DataTable or a DataView works in this stub, and any other source fails the
            // cast; DevExpress binds any IList or IListSource.
            set
            {
                m_dataSource = value;
                var table = value as DataTable;
                m_mainView.SetDataSource(table != null ? new DataView(table) : (DataView)value);
                BindGrid();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void BindGrid()
        {
            Grid.RowCount = 0;
            Grid.Columns.Clear();
            if (m_mainView.DataSource == null)
                return;

            Grid.AutoSizeColumnsMode = m_mainView.OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            Grid.Columns.AddRange(m_mainView.Columns.Select(c => c.GridViewColumn).ToArray());
            ShowRows();
        }

        /// <summary>The row handle (DataView index) of a row of the DataGridView.</summary>
        internal int GetRowHandle(int gridRowIndex)
        {
            return gridRowIndex < 0 ? gridRowIndex : m_rowHandles[gridRowIndex];
        }

        /// <summary>Shows the caption, group panel and find panel as the main view's options say.</summary>
        internal void UpdateView()
        {
            if (m_mainView == null)
                return;

            m_caption.Text = m_mainView.ViewCaption;
            m_caption.Visible = m_mainView.OptionsView.ShowViewCaption;
            m_groupPanel.Visible = m_mainView.OptionsView.ShowGroupPanel;
            // Ctrl+F does not open the find panel in this stub as it does in DevExpress; only
            // OptionsFind.AlwaysVisible shows it.
            m_findPanel.Visible = m_mainView.OptionsFind.AlwaysVisible;
            if (!m_findPanel.Visible)
                m_findBox.Text = string.Empty;
        }

        /// <summary>Shows the rows of the DataView, in its order, that hold the find text.</summary>
        private void ShowRows()
        {
            var view = m_mainView.DataSource as DataView;
            if (view == null)
                return;

            string text = m_findBox.Text;
            m_rowHandles = Enumerable.Range(0, view.Count)
                .Where(i => text.Length == 0 || m_mainView.Columns.Any(c => m_mainView.GetDisplayText(c, view[i][c.FieldName])
                    .IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0))
                .ToList();
            Grid.RowCount = 0;
            Grid.RowCount = m_rowHandles.Count;
            Grid.Invalidate();
        }

        private void Grid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            var column = (GridColumn)Grid.Columns[e.ColumnIndex].Tag;
            e.Value = ((DataView)m_mainView.DataSource)[m_rowHandles[e.RowIndex]][column.FieldName];
        }

        private void Grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridViewColumn clicked = Grid.Columns[e.ColumnIndex];
            SortOrder order = clicked.HeaderCell.SortGlyphDirection == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            foreach (DataGridViewColumn column in Grid.Columns)
                column.HeaderCell.SortGlyphDirection = SortOrder.None;
            clicked.HeaderCell.SortGlyphDirection = order;

            ((DataView)m_mainView.DataSource).Sort = string.Format("[{0}] {1}", ((GridColumn)clicked.Tag).FieldName.Replace("]", "\\]"), order == SortOrder.Ascending ? "ASC" : "DESC");
            ShowRows();
        }

        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var column = (GridColumn)Grid.Columns[e.ColumnIndex].Tag;
            e.Value = m_mainView.GetDisplayText(column, e.Value);
            e.FormattingApplied = true;
        }

        private void Grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only right clicks on cells raise PopupMenuShowing in this stub; DevExpress also
            // raises it for column headers and other parts of the view, with other GridMenuType
            // values.
            if (e.Button != MouseButtons.Right || e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            Grid.CurrentCell = Grid[e.ColumnIndex, e.RowIndex];
            var menu = new DXSubMenuItem(string.Empty);
            m_mainView.OnPopupMenuShowing(new PopupMenuShowingEventArgs(GridMenuType.Row, menu));
            if (!menu.Items.Any(i => i.Visible))
                return;

            var contextMenu = new ContextMenuStrip();
            foreach (DXMenuItem item in menu.Items)
                contextMenu.Items.Add(item.CreateToolStripItem());
            contextMenu.Show(Grid, Grid.PointToClient(Cursor.Position));
        }

        private void Grid_MouseMove(object sender, MouseEventArgs e)
        {
            if (ToolTipController == null)
                return;

            DataGridView.HitTestInfo hit = Grid.HitTest(e.X, e.Y);
            string columnToolTip = hit.Type == DataGridViewHitTestType.ColumnHeader ? Grid.Columns[hit.ColumnIndex].ToolTipText : null;
            ToolTipController.ShowToolTip(Grid, e.Location, columnToolTip);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_findTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
