using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Framework.Forms;

namespace Jalbeno.Core.Forms
{
    /// <summary>
    /// A grid of data objects: a row per object of DataSource, a column per visible GridColumn. Edited
    /// cells are written to the objects (and saved at once with EnableSmartSave); the header strip adds a
    /// row (AddingNew gives the object) and deletes the current one; a click on a link cell runs its action.
    /// The other designer settings are kept as given.
    /// </summary>
    public partial class ctrlDataClassGrid : UserControl, ISupportInitialize
    {
        private readonly ToolStrip m_headerStrip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, Visible = false };
        private readonly C1FlexGrid m_grid = new C1FlexGrid { Dock = DockStyle.Fill };
        private readonly List<GridColumn> m_columns = new List<GridColumn>();
        private IList m_rows = new ArrayList();
        private object m_dataSource;

        public event AddingNewEventHandler AddingNew;

        public ctrlDataClassGrid()
        {
            m_grid.Cols.Fixed = 0;
            m_grid.Cols.Count = 0;
            m_grid.Rows.Count = 1;
            m_grid.AllowEditing = false;
            m_grid.AfterEdit += Grid_AfterEdit;
            m_grid.MouseClick += Grid_MouseClick;
            m_headerStrip.Items.Add(new ToolStripButton("+", null, (sender, e) => AddNewRow()) { Name = "tsbAdd" });
            m_headerStrip.Items.Add(new ToolStripButton("x", null, (sender, e) => DeleteCurrentRow()) { Name = "tsbDelete" });
            Controls.Add(m_grid);
            Controls.Add(m_headerStrip);
        }

        public C1FlexGrid Grid
        {
            get { return m_grid; }
        }

        public ToolStrip HeaderStrip
        {
            get { return m_headerStrip; }
        }

        public List<GridColumn> Columns
        {
            get { return m_columns; }
        }

        /// <summary>The objects shown (a list, or any sequence, which is then shown as a copy).</summary>
        public object DataSource
        {
            get { return m_dataSource; }
            set
            {
                m_dataSource = value;
                RereadDataFromDatasource();
            }
        }

        public bool AllowEditing
        {
            get { return m_grid.AllowEditing; }
            set { m_grid.AllowEditing = value; }
        }

        public bool AllowAddNew { get; set; }

        public bool AllowDelete { get; set; }

        /// <summary>Saves an object as soon as one of its cells was edited.</summary>
        public bool EnableSmartSave { get; set; }

        public bool AllowFiltering { get; set; }

        public AllowResizingEnum AllowResizing { get; set; }

        public bool AllowSorting { get; set; }

        public bool EnableCursor { get; set; }

        public bool EnableDefaultCancelDialog { get; set; }

        public int ExtendColumnNumber { get; set; }

        public bool HighLightRowAlways { get; set; }

        public bool IsMenuVisible { get; set; }

        public object PrintOptions { get; set; }

        public ShowButtonsEnum ShowButtons { get; set; }

        public bool ShowDataContextMenueInEmptyAre { get; set; }

        public bool ShowPrintButton { get; set; }

        /// <summary>The index of the current object, -1 for none.</summary>
        public int CurrentRowIndex
        {
            get { return m_grid.Row >= m_grid.Rows.Fixed ? m_grid.Row - m_grid.Rows.Fixed : -1; }
            set
            {
                if (value >= 0 && value < m_rows.Count)
                    m_grid.Row = value + m_grid.Rows.Fixed;
            }
        }

        private List<GridColumn> VisibleColumns
        {
            get { return m_columns.Where(c => c.Visible).ToList(); }
        }

        /// <summary>Fills the grid anew from the objects of DataSource.</summary>
        public void RereadDataFromDatasource()
        {
            m_rows = m_dataSource as IList ?? (m_dataSource as IEnumerable ?? new object[0]).Cast<object>().ToList();
            List<GridColumn> columns = VisibleColumns;
            m_grid.Redraw = false;
            m_grid.Cols.Count = columns.Count;
            m_grid.Rows.Count = m_grid.Rows.Fixed + m_rows.Count;
            for (int c = 0; c < columns.Count; c++)
            {
                m_grid.SetData(0, c, columns[c].Caption);
                if (columns[c].Width > 0)
                    m_grid.Cols[c].Width = columns[c].Width;
                for (int r = 0; r < m_rows.Count; r++)
                    m_grid.SetData(r + m_grid.Rows.Fixed, c, columns[c].GetText(m_rows[r]));
            }
            m_grid.Redraw = true;
        }

        /// <summary>Widens each column to its longest text.</summary>
        public void AutoSizeColumns()
        {
            for (int c = 0; c < m_grid.Cols.Count; c++)
            {
                int width = 0;
                for (int r = 0; r < m_grid.Rows.Count; r++)
                    width = Math.Max(width, TextRenderer.MeasureText(Convert.ToString(m_grid.GetData(r, c)), Font).Width);
                m_grid.Cols[c].Width = width + 8;
            }
        }

        /// <summary>Ends the editing of a cell, taking the typed value over when save.</summary>
        public void FinishEditing(bool save)
        {
            m_grid.FinishEditing(save);
        }

        /// <summary>Saves every changed object (IsDirty); false when one could not be saved.</summary>
        public bool TrySaveUnsavedData()
        {
            bool saved = true;
            foreach (object item in m_rows.Cast<object>().ToList())
            {
                PropertyInfo isDirty = item.GetType().GetProperty("IsDirty");
                if (isDirty != null && (bool)isDirty.GetValue(item, null))
                    saved &= CallMethod(item, "Save");
            }
            return saved;
        }

        /// <summary>Shows, hides, orders and sizes the columns as the settings (matched by name) say.</summary>
        public void ApplyColumnSettings(List<FlexGridColumnSettings> settings)
        {
            if (settings == null)
                return;
            foreach (FlexGridColumnSettings setting in settings)
            {
                GridColumn column = m_columns.FirstOrDefault(c => c.Name == setting.Name);
                if (column == null)
                    continue;
                column.Visible = setting.Visible;
                column.Width = setting.Width;
            }
            List<GridColumn> ordered = m_columns.OrderBy(c =>
            {
                FlexGridColumnSettings setting = settings.FirstOrDefault(s => s.Name == c.Name);
                return setting == null ? int.MaxValue : setting.Index;
            }).ToList();
            m_columns.Clear();
            m_columns.AddRange(ordered);
            RereadDataFromDatasource();
        }

        public List<FlexGridColumnSettings> GetColumnSettings()
        {
            List<GridColumn> visible = VisibleColumns;
            return m_columns.Select((c, i) => new FlexGridColumnSettings
            {
                Name = c.Name,
                Visible = c.Visible,
                Index = i,
                Width = c.Visible ? m_grid.Cols[visible.IndexOf(c)].Width : c.Width
            }).ToList();
        }

        /// <summary>A context menu that shows or hides each column.</summary>
        public void AddDefaultHeaderContextMenu()
        {
            var menu = new ContextMenuStrip();
            menu.Opening += (sender, e) =>
            {
                menu.Items.Clear();
                foreach (GridColumn column in m_columns.Where(c => !string.IsNullOrEmpty(c.Caption)))
                {
                    GridColumn shown = column;
                    menu.Items.Add(new ToolStripMenuItem(column.Caption, null, (s, a) =>
                    {
                        shown.Visible = !shown.Visible;
                        RereadDataFromDatasource();
                    }) { Checked = column.Visible });
                }
                e.Cancel = false;
            };
            m_grid.ContextMenuStrip = menu;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void Grid_AfterEdit(object sender, RowColEventArgs e)
        {
            object item = m_rows[e.Row - m_grid.Rows.Fixed];
            GridColumn column = VisibleColumns[e.Col];
            if (column.AllowEditing)
            {
                column.SetText(item, Convert.ToString(m_grid.GetData(e.Row, e.Col)));
                if (EnableSmartSave)
                    CallMethod(item, "Save");
            }
            m_grid.SetData(e.Row, e.Col, column.GetText(item));
        }

        private void Grid_MouseClick(object sender, MouseEventArgs e)
        {
            int row = m_grid.MouseRow - m_grid.Rows.Fixed;
            if (row >= 0 && row < m_rows.Count && m_grid.MouseCol >= 0 && m_grid.MouseCol < m_grid.Cols.Count)
                VisibleColumns[m_grid.MouseCol].OnClick(m_rows[row]);
        }

        private void AddNewRow()
        {
            if (!AllowAddNew)
                return;
            var args = new AddingNewEventArgs();
            if (AddingNew != null)
                AddingNew(this, args);
            if (args.NewObject == null)
                return;
            m_rows.Add(args.NewObject);
            RereadDataFromDatasource();
            CurrentRowIndex = m_rows.Count - 1;
        }

        private void DeleteCurrentRow()
        {
            int index = CurrentRowIndex;
            if (!AllowDelete || index < 0)
                return;
            object item = m_rows[index];
            if (EnableSmartSave)
                CallMethod(item, "Delete");
            m_rows.RemoveAt(index);
            RereadDataFromDatasource();
        }

        /// <summary>Calls the object's method without parameters (Save, Delete) if it has one; false when it failed.</summary>
        private static bool CallMethod(object item, string method)
        {
            MethodInfo info = item.GetType().GetMethod(method, Type.EmptyTypes);
            if (info == null)
                return true;
            try
            {
                info.Invoke(item, null);
                return true;
            }
            catch (TargetInvocationException)
            {
                return false;
            }
        }
    }
}
