// Stand-in for DevExpress.XtraGrid.GridControl (DevExpress): shows its main GridView on a Windows
// Forms DataGridView (read only, sortable), with the view caption, a group panel bar, a find
// panel that filters the rows whose values contain the text, the view's row context menu and
// tooltips from its ToolTipController.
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
        private readonly Panel m_groupPanel = new Panel { Dock = DockStyle.Top, Height = 26, BackColor = SystemColors.ControlDark };
        private readonly Panel m_findPanel = new Panel { Dock = DockStyle.Top, Height = 28 };
        private readonly TextBox m_findBox = new TextBox { Dock = DockStyle.Fill };
        private object m_dataSource;
        private GridView m_mainView;

        public GridControl()
        {
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToOrderColumns = true,
                ShowCellToolTips = false,
                SelectionMode = DataGridViewSelectionMode.CellSelect,
            };
            Grid.CellFormatting += Grid_CellFormatting;
            Grid.CellMouseDown += Grid_CellMouseDown;
            Grid.MouseMove += Grid_MouseMove;
            Grid.KeyDown += (sender, e) => OnKeyDown(e);
            m_findBox.TextChanged += (sender, e) => ApplyFindFilter();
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
            set
            {
                m_mainView = value;
                m_mainView.GridControl = this;
                UpdateView();
            }
        }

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
            Grid.DataSource = null;
            Grid.Columns.Clear();
            if (m_mainView.DataSource == null)
                return;

            Grid.AutoSizeColumnsMode = m_mainView.OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            Grid.Columns.AddRange(m_mainView.Columns.Select(c => c.GridViewColumn).ToArray());
            Grid.DataSource = m_mainView.DataSource;
            ApplyFindFilter();
        }

        /// <summary>Shows the caption, group panel and find panel as the main view's options say.</summary>
        internal void UpdateView()
        {
            if (m_mainView == null)
                return;

            m_caption.Text = m_mainView.ViewCaption;
            m_caption.Visible = m_mainView.OptionsView.ShowViewCaption;
            m_groupPanel.Visible = m_mainView.OptionsView.ShowGroupPanel;
            m_findPanel.Visible = m_mainView.OptionsFind.AlwaysVisible;
            if (!m_findPanel.Visible)
                m_findBox.Text = string.Empty;
        }

        private void ApplyFindFilter()
        {
            var view = m_mainView.DataSource as DataView;
            if (view == null)
                return;

            string text = m_findBox.Text.Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
            view.RowFilter = text.Length == 0 ? string.Empty : string.Join(" OR ", view.Table.Columns.Cast<DataColumn>()
                .Select(c => string.Format("CONVERT([{0}], 'System.String') LIKE '%{1}%'", c.ColumnName.Replace("]", "\\]"), text)));
        }

        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var column = (GridColumn)Grid.Columns[e.ColumnIndex].Tag;
            e.Value = m_mainView.GetDisplayText(column, e.Value);
            e.FormattingApplied = true;
        }

        private void Grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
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
    }
}
