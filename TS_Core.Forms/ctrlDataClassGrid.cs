using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Framework.Forms;

namespace Jalbeno.Core.Forms
{
    /// <summary>
    /// A grid of data objects: a row per object of DataSource under a caption row, a column per
    /// visible GridColumn after the status column (column 0, shown with ShowStatus: "*" for changed
    /// objects). Edited cells are written to the objects (and saved at once with EnableSmartSave);
    /// the header strip adds a row (AddingNew gives the object, else DALObject's GetNew) and deletes
    /// the current one (asking DeleteQuestion, deleting the object); a click on a cell runs the
    /// column's action. Row numbers of the members are those of the objects, column numbers those
    /// of the grid (the status column is 0). The other designer settings are kept as given.
    /// </summary>
    public partial class ctrlDataClassGrid : UserControl, ISupportInitialize
    {
        private readonly ToolStrip m_headerStrip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, Visible = false };
        private readonly C1FlexGrid m_grid = new C1FlexGrid { Dock = DockStyle.Fill };
        private readonly List<GridColumn> m_columns = new List<GridColumn>();
        private IList m_rows = new ArrayList();
        private object m_dataSource;
        private bool m_showStatus = true;

        public delegate void ValidateCellEditHandler(object sender, ValidateCellEditEventArgs e);

        public event AddingNewEventHandler AddingNew;

        /// <summary>Raised before another row becomes the current one; Cancel keeps the current row.</summary>
        public event CancelEventHandler BeforeSelectedDataChange;

        /// <summary>Raised after another row became the current one.</summary>
        public event EventHandler SelectedDataChanged;

        /// <summary>Raised before the current row is deleted; Cancel keeps it.</summary>
        public event CancelEventHandler BeforeSelectedDataDelete;

        public event EventHandler CellClick;

        /// <summary>Raised before an edited value is taken over; Cancel keeps the editor open.</summary>
        public event ValidateCellEditHandler ValidateCellEdit;

        public ctrlDataClassGrid()
        {
            m_grid.Cols.Count = 1;
            m_grid.Cols.Fixed = 1;
            m_grid.Cols[0].Width = 16;
            m_grid.Rows.Count = 1;
            m_grid.AllowEditing = false;
            m_grid.AfterEdit += Grid_AfterEdit;
            m_grid.ValidateEdit += Grid_ValidateEdit;
            m_grid.MouseClick += Grid_MouseClick;
            m_grid.BeforeRowColChange += Grid_BeforeRowColChange;
            m_grid.AfterRowColChange += Grid_AfterRowColChange;
            m_grid.MouseUp += Grid_MouseUp;
            m_headerStrip.Items.Add(new ToolStripButton("+", null, (sender, e) => AddNewRow()) { Name = "tsbAdd" });
            m_headerStrip.Items.Add(new ToolStripButton("x", null, (sender, e) => DeleteCurrent()) { Name = "tsbDelete" });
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

        /// <summary>The collection new objects are made with (its GetNew()) when no AddingNew handler gives one.</summary>
        public object DALObject { get; set; }

        public bool AllowEditing
        {
            get { return m_grid.AllowEditing; }
            set { m_grid.AllowEditing = value; }
        }

        public bool AllowAddNew { get; set; }

        public bool AllowDelete { get; set; }

        /// <summary>Saves an object as soon as one of its cells was edited.</summary>
        public bool EnableSmartSave { get; set; }

        /// <summary>The question asked before the current row is deleted; none: no question.</summary>
        public string DeleteQuestion { get; set; }

        /// <summary>The menu of the data rows.</summary>
        public ContextMenuStrip DataContextMenu { get; set; }

        /// <summary>Whether the status column is shown.</summary>
        public bool ShowStatus
        {
            get { return m_showStatus; }
            set
            {
                m_showStatus = value;
                m_grid.Cols[0].Visible = value;
            }
        }

        public bool AllowFiltering { get; set; }

        public AllowResizingEnum AllowResizing { get; set; }

        public bool AllowSorting { get; set; }

        public bool EnableCursor { get; set; }

        public bool EnableDefaultCancelDialog { get; set; }

        public bool EnableDelayedResize { get; set; }

        public int ExtendColumnNumber { get; set; }

        public bool ExtendLastColumn { get; set; }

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

        /// <summary>The grid column of the cursor.</summary>
        public int CurrentColumnIndex
        {
            get { return m_grid.Col; }
        }

        /// <summary>The grid row under the mouse (0: the caption row).</summary>
        public int CurrentMouseRowIndex
        {
            get { return m_grid.MouseRow; }
        }

        /// <summary>The grid column under the mouse.</summary>
        public int CurrentMouseColIndex
        {
            get { return m_grid.MouseCol; }
        }

        /// <summary>The current data object; null for none (or an object of another kind).</summary>
        public DataClasses.IDataClass Current
        {
            get { return this[CurrentRowIndex] as DataClasses.IDataClass; }
        }

        /// <summary>The current object; null for none.</summary>
        public object SelectedData
        {
            get { return this[CurrentRowIndex]; }
        }

        /// <summary>The object of the row; null for a row there is not.</summary>
        public object this[int row]
        {
            get { return row >= 0 && row < m_rows.Count ? m_rows[row] : null; }
        }

        public int NumRows
        {
            get { return m_rows.Count; }
        }

        /// <summary>The objects of the rows shown.</summary>
        public IList VisibleRows
        {
            get { return Enumerable.Range(0, m_rows.Count).Where(r => m_grid.Rows[r + m_grid.Rows.Fixed].Visible).Select(r => m_rows[r]).ToList(); }
        }

        public bool HasVisibleRows
        {
            get { return VisibleRows.Count > 0; }
        }

        /// <summary>The objects of the selected rows (at least the current one).</summary>
        public IList<object> SelectedRows
        {
            get
            {
                CellRange selection = m_grid.Selection;
                var rows = new List<object>();
                for (int r = Math.Max(selection.TopRow, m_grid.Rows.Fixed); r <= selection.BottomRow && r - m_grid.Rows.Fixed < m_rows.Count; r++)
                    rows.Add(m_rows[r - m_grid.Rows.Fixed]);
                if (rows.Count == 0 && SelectedData != null)
                    rows.Add(SelectedData);
                return rows;
            }
        }

        public IEnumerable<object> GetSelectedData()
        {
            return SelectedRows;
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
            m_grid.Cols.Count = m_grid.Cols.Fixed + columns.Count;
            m_grid.Rows.Count = m_grid.Rows.Fixed + m_rows.Count;
            for (int r = 0; r < m_rows.Count; r++)
                ShowStatusOf(r);
            for (int c = 0; c < columns.Count; c++)
            {
                int col = c + m_grid.Cols.Fixed;
                m_grid.SetData(0, col, columns[c].Caption);
                if (columns[c].Width > 0)
                    m_grid.Cols[col].Width = columns[c].Width;
                for (int r = 0; r < m_rows.Count; r++)
                    ShowCell(r, columns[c], col);
            }
            m_grid.Redraw = true;
        }

        /// <summary>Widens each column to its longest text.</summary>
        public void AutoSizeColumns()
        {
            for (int c = m_grid.Cols.Fixed; c < m_grid.Cols.Count; c++)
                AutoSizeColumn(c);
        }

        public void AutoSizeCols()
        {
            AutoSizeColumns();
        }

        /// <summary>Widens the grid column to its longest text.</summary>
        public void AutoSizeColumn(int col)
        {
            if (col < 0 || col >= m_grid.Cols.Count)
                return;
            int width = 0;
            for (int r = 0; r < m_grid.Rows.Count; r++)
                width = Math.Max(width, TextRenderer.MeasureText(Convert.ToString(m_grid.GetData(r, col)), Font).Width);
            m_grid.Cols[col].Width = width + 8;
        }

        /// <summary>Shows the image in the cell of the object's row and the grid column.</summary>
        public void SetCellImage(int row, int col, Image image)
        {
            if (row >= 0 && row < m_rows.Count && col >= 0 && col < m_grid.Cols.Count)
                m_grid.SetCellImage(row + m_grid.Rows.Fixed, col, image);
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

        public void DeleteCurrent()
        {
            DeleteCurrent(DeleteQuestion);
        }

        /// <summary>Deletes the current object and its row, after BeforeSelectedDataDelete and the question (none: no question).</summary>
        public void DeleteCurrent(string question)
        {
            int index = CurrentRowIndex;
            if (index < 0)
                return;
            var args = new CancelEventArgs();
            if (BeforeSelectedDataDelete != null)
                BeforeSelectedDataDelete(this, args);
            if (args.Cancel)
                return;
            if (!string.IsNullOrEmpty(question) && Dependency.Resolve<IMessageService>().AskYesNoQuestion(question) != MessageServiceResult.Yes)
                return;
            object item = m_rows[index];
            PropertyInfo isNew = item.GetType().GetProperty("IsNew");
            if ((isNew == null || !(bool)isNew.GetValue(item, null)) && !CallMethod(item, "Delete"))
                return;
            m_rows.RemoveAt(index);
            RereadDataFromDatasource();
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
                Width = c.Visible ? m_grid.Cols[visible.IndexOf(c) + m_grid.Cols.Fixed].Width : c.Width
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

        private void ShowCell(int row, GridColumn column, int col)
        {
            object item = m_rows[row];
            int gridRow = row + m_grid.Rows.Fixed;
            m_grid.SetData(gridRow, col, column.GetText(item));
            var imageColumn = column as UnboundImageGridColumn;
            if (imageColumn != null)
                m_grid.SetCellImage(gridRow, col, imageColumn.GetImage(item));
            FontStyleAndColor? colors = column.FontStyleAndColor == null ? null : column.FontStyleAndColor(item);
            if (colors != null)
            {
                CellStyle style = m_grid.Styles.Normal.Clone();
                if (!colors.Value.Colors.BackColor.IsEmpty)
                    style.BackColor = colors.Value.Colors.BackColor;
                if (!colors.Value.Colors.ForeColor.IsEmpty)
                    style.ForeColor = colors.Value.Colors.ForeColor;
                if (colors.Value.FontStyle != null)
                    style.Font = new Font(Font, colors.Value.FontStyle.Value);
                m_grid.SetCellStyle(gridRow, col, style);
            }
        }

        private void ShowStatusOf(int row)
        {
            PropertyInfo isDirty = m_rows[row].GetType().GetProperty("IsDirty");
            bool changed = isDirty != null && (bool)isDirty.GetValue(m_rows[row], null);
            m_grid.SetData(row + m_grid.Rows.Fixed, 0, changed ? "*" : string.Empty);
        }

        private GridColumn ColumnAt(int col)
        {
            List<GridColumn> columns = VisibleColumns;
            int index = col - m_grid.Cols.Fixed;
            return index >= 0 && index < columns.Count ? columns[index] : null;
        }

        private void Grid_ValidateEdit(object sender, ValidateEditEventArgs e)
        {
            if (ValidateCellEdit == null)
                return;
            var args = new ValidateCellEditEventArgs(e.Row - m_grid.Rows.Fixed, e.Col, m_grid.Editor);
            ValidateCellEdit(this, args);
            e.Cancel = args.Cancel;
        }

        private void Grid_AfterEdit(object sender, RowColEventArgs e)
        {
            int row = e.Row - m_grid.Rows.Fixed;
            GridColumn column = ColumnAt(e.Col);
            if (row < 0 || row >= m_rows.Count || column == null)
                return;
            object item = m_rows[row];
            if (column.AllowEditing)
            {
                column.SetText(item, Convert.ToString(m_grid.GetData(e.Row, e.Col)));
                if (EnableSmartSave)
                    CallMethod(item, "Save");
            }
            ShowCell(row, column, e.Col);
            ShowStatusOf(row);
        }

        private void Grid_MouseClick(object sender, MouseEventArgs e)
        {
            int row = m_grid.MouseRow - m_grid.Rows.Fixed;
            GridColumn column = ColumnAt(m_grid.MouseCol);
            if (row >= 0 && row < m_rows.Count && column != null)
                column.PerformClick(m_rows[row]);
            if (CellClick != null)
                CellClick(this, EventArgs.Empty);
        }

        private void Grid_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && DataContextMenu != null && (m_grid.MouseRow >= m_grid.Rows.Fixed || ShowDataContextMenueInEmptyAre))
                DataContextMenu.Show(m_grid, e.Location);
        }

        private void Grid_BeforeRowColChange(object sender, RangeEventArgs e)
        {
            if (BeforeSelectedDataChange == null || e.OldRange.r1 == e.NewRange.r1)
                return;
            var args = new CancelEventArgs();
            BeforeSelectedDataChange(this, args);
            e.Cancel = args.Cancel;
        }

        private void Grid_AfterRowColChange(object sender, RangeEventArgs e)
        {
            if (SelectedDataChanged != null && e.OldRange.r1 != e.NewRange.r1)
                SelectedDataChanged(this, EventArgs.Empty);
        }

        private void AddNewRow()
        {
            if (!AllowAddNew)
                return;
            var args = new AddingNewEventArgs();
            if (AddingNew != null)
                AddingNew(this, args);
            if (args.NewObject == null && DALObject != null)
            {
                MethodInfo getNew = DALObject.GetType().GetMethod("GetNew", Type.EmptyTypes);
                if (getNew != null)
                    args.NewObject = getNew.Invoke(DALObject, null);
            }
            if (args.NewObject == null)
                return;
            m_rows.Add(args.NewObject);
            RereadDataFromDatasource();
            CurrentRowIndex = m_rows.Count - 1;
        }

        /// <summary>Calls the object's method without parameters (Save, Delete) if it has one; false when it failed or answered false.</summary>
        private static bool CallMethod(object item, string method)
        {
            MethodInfo info = item.GetType().GetMethod(method, Type.EmptyTypes);
            if (info == null)
                return true;
            try
            {
                object result = info.Invoke(item, null);
                return !(result is bool) || (bool)result;
            }
            catch (TargetInvocationException)
            {
                return false;
            }
        }
    }
}
