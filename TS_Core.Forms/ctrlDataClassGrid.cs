using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.Framework;
using Jalbeno.Framework.Forms;

namespace Jalbeno.Core.Forms
{
    /// <summary>
    /// A grid of the objects of a list (DataSource, or any sequence, which is then shown as a copy), one
    /// row per object and one grid column per visible GridColumn, with a header strip: new (AllowAddNew; with the
    /// strip hidden an empty last row), save, delete (AllowDelete) and print. Edited cells are written into the objects (and saved at once
    /// with EnableSmartSave); lookup columns offer their choices (or take a choice's typed text), link and
    /// button columns run their actions. Deleted objects that are data classes are deleted from the
    /// database; other objects with a Delete method are deleted with EnableSmartSave. Row numbers of the
    /// members are those of the objects, column numbers those of the grid.
    /// </summary>
    public partial class ctrlDataClassGrid : UserControl, ISupportInitialize
    {
        private readonly ToolStrip m_headerStrip = new ToolStrip { Name = "HeaderStrip", GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
        private readonly ToolStripButton m_btnNew = new ToolStripButton("+") { Name = "btnNew" };
        private readonly ToolStripButton m_btnSaveItem = new ToolStripButton(Properties.Resources.ctrlDataClassGrid_Save) { Name = "btnSaveItem" };
        private readonly ToolStripButton m_btnDelete = new ToolStripButton("x") { Name = "btnDelete" };
        private readonly ToolStripButton m_btnPrint = new ToolStripButton(Properties.Resources.ctrlDataClassGrid_Print) { Name = "btnPrint" };
        private readonly GridColumnCollection m_columns;
        private List<GridColumn> m_shown = new List<GridColumn>();
        private FlexGridEx m_grid;
        private object m_dataSource;
        private bool m_allowAddNew;
        private bool m_allowDelete;
        private bool m_allowEditing = true;
        private bool m_menuVisible = true;

        public ctrlDataClassGrid()
        {
            m_columns = new GridColumnCollection(this);
            m_btnNew.Click += (sender, e) => AddNew();
            m_btnSaveItem.Click += (sender, e) => SaveCurrent();
            m_btnDelete.Click += (sender, e) => DeleteSelectedData();
            m_btnPrint.Click += (sender, e) => Print();
            m_headerStrip.Items.AddRange(new ToolStripItem[] { m_btnNew, m_btnSaveItem, m_btnDelete, m_btnPrint });
            AdoptGrid(new FlexGridEx());
            Controls.Add(m_headerStrip);
            AllowAddNew = false;
            AllowDelete = false;
            ShowPrintButton = false;
        }

        public delegate void ValidateCellEditHandler(object sender, ValidateCellEditEventArgs e);

        public event EventHandler SelectionChanged;

        /// <summary>Raised before another row becomes the current one; Cancel keeps the current row.</summary>
        public event CancelEventHandler BeforeSelectedDataChange;

        public event EventHandler CellClick;

        /// <summary>Raised before an edited value is taken over; Cancel keeps the editor open.</summary>
        public event ValidateCellEditHandler ValidateCellEdit;

        public event EventHandler SelectedDataChanged;

        /// <summary>Raised after an edited value was written into its object.</summary>
        public event EventHandler AfterEdit;

        /// <summary>Raised after the rows were (re)filled.</summary>
        public event EventHandler AfterFilter;

        public event CancelEventHandler BeforeSelectedDataDelete;

        public event EventHandler SelectedDataDeleted;

        /// <summary>Asks for the object of a new row; without one the list's item type is made.</summary>
        public event AddingNewEventHandler AddingNew;

        [Browsable(false)]
        public FlexGridEx Grid
        {
            get { return m_grid; }
        }

        [Browsable(false)]
        public ToolStrip HeaderStrip
        {
            get { return m_headerStrip; }
        }

        [Browsable(false)]
        public Collection<GridColumn> Columns
        {
            get { return m_columns; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DataSource
        {
            get { return m_dataSource; }
            set
            {
                m_dataSource = value;
                Fill();
            }
        }

        public bool AllowAddNew
        {
            get { return m_allowAddNew; }
            set { m_allowAddNew = value; m_btnNew.Visible = value; }
        }

        public bool AllowDelete
        {
            get { return m_allowDelete; }
            set { m_allowDelete = value; m_btnDelete.Visible = value; }
        }

        public bool AllowEditing
        {
            get { return m_allowEditing; }
            set { m_allowEditing = value; m_grid.AllowEditing = value; }
        }

        /// <summary>The collection new objects are made with (its GetNew()) when no AddingNew handler gives one.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DALObject { get; set; }

        /// <summary>The question asked before the current row is deleted by DeleteCurrent; none: no question.</summary>
        public string DeleteQuestion { get; set; }

        /// <summary>The menu of the data rows (on a right click).</summary>
        public ContextMenuStrip DataContextMenu { get; set; }

        /// <summary>Whether changed rows are marked; the grid shows no status column of its own.</summary>
        public bool ShowStatus { get; set; }

        public bool EnableDelayedResize { get; set; }

        public bool AllowFiltering { get; set; }

        public bool AllowSorting { get; set; }

        public AllowResizingEnum AllowResizing { get; set; }

        public bool EnableCursor { get; set; }

        public bool EnableDefaultCancelDialog { get; set; }

        /// <summary>Whether an edited object that is a data class is saved at once.</summary>
        public bool EnableSmartSave { get; set; }

        /// <summary>The column widened to the grid's width (-1: none).</summary>
        public int ExtendColumnNumber { get; set; }

        public bool ExtendLastColumn
        {
            get { return m_grid.ExtendLastCol; }
            set { m_grid.ExtendLastCol = value; }
        }

        public bool HighLightRowAlways
        {
            get { return m_grid.HighLight == HighLightEnum.Always; }
            set { m_grid.HighLight = value ? HighLightEnum.Always : HighLightEnum.WithFocus; }
        }

        public bool IsMenuVisible
        {
            get { return m_headerStrip.Visible; }
            set { m_menuVisible = value; m_headerStrip.Visible = value; }
        }

        public GridPrintOptions PrintOptions { get; set; }

        /// <summary>The index of the current object, -1 for none.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int CurrentRowIndex
        {
            get
            {
                object item = Current;
                return item == null ? -1 : Items.IndexOf(item);
            }
            set
            {
                IList<object> items = Items;
                if (value >= 0 && value < items.Count)
                    SelectRow(items[value]);
            }
        }

        public ShowButtonsEnum ShowButtons { get; set; }

        public bool ShowDataContextMenueInEmptyAre { get; set; }

        public bool ShowPrintButton
        {
            get { return m_btnPrint.Visible; }
            set { m_btnPrint.Visible = value; }
        }

        /// <summary>The object of the current row; null without one.</summary>
        [Browsable(false)]
        public object Current
        {
            get { return GetItem(m_grid.Row); }
        }

        [Browsable(false)]
        public object SelectedData
        {
            get { return Current; }
        }

        /// <summary>The grid column of the cursor.</summary>
        [Browsable(false)]
        public int CurrentColumnIndex
        {
            get { return m_grid.Col; }
        }

        /// <summary>The grid row under the mouse (0: the caption row).</summary>
        [Browsable(false)]
        public int CurrentMouseRowIndex
        {
            get { return m_grid.MouseRow; }
        }

        /// <summary>The grid column under the mouse.</summary>
        [Browsable(false)]
        public int CurrentMouseColIndex
        {
            get { return m_grid.MouseCol; }
        }

        /// <summary>The object of the row; null for a row there is not.</summary>
        public object this[int row]
        {
            get
            {
                IList<object> items = Items;
                return row >= 0 && row < items.Count ? items[row] : null;
            }
        }

        [Browsable(false)]
        public int NumRows
        {
            get { return Items.Count; }
        }

        /// <summary>The objects of the rows shown.</summary>
        [Browsable(false)]
        public IList VisibleRows
        {
            get { return Enumerable.Range(m_grid.Rows.Fixed, Math.Max(m_grid.Rows.Count - m_grid.Rows.Fixed, 0)).Where(r => m_grid.Rows[r].Visible).Select(GetItem).Where(i => i != null).ToList(); }
        }

        [Browsable(false)]
        public bool HasVisibleRows
        {
            get { return VisibleRows.Count > 0; }
        }

        /// <summary>The objects of the selected rows (at least the current one).</summary>
        [Browsable(false)]
        public IList<object> SelectedRows
        {
            get { return GetSelectedData().Cast<object>().ToList(); }
        }

        /// <summary>The objects of the selected rows.</summary>
        public IList GetSelectedData()
        {
            int top = Math.Min(m_grid.Row, m_grid.RowSel), bottom = Math.Max(m_grid.Row, m_grid.RowSel);
            return Enumerable.Range(Math.Max(top, 0), Math.Max(bottom - Math.Max(top, 0) + 1, 0)).Select(GetItem).Where(i => i != null).ToList();
        }

        /// <summary>"{n} entries" for the rows shown.</summary>
        public string GetCountToString()
        {
            return string.Format(Properties.Resources.ctrlDataClassGrid_Count, Items.Count);
        }

        public void SelectRow(object item)
        {
            for (int r = m_grid.Rows.Fixed; r < m_grid.Rows.Count; r++)
            {
                if (Equals(m_grid.Rows[r].UserData, item))
                {
                    m_grid.Select(r, Math.Max(m_grid.Col, m_grid.Cols.Fixed));
                    return;
                }
            }
        }

        public void FinishEditing()
        {
            FinishEditing(true);
        }

        public void FinishEditing(bool save)
        {
            m_grid.FinishEditing(save);
        }

        /// <summary>Reads the rows anew from the objects of the list.</summary>
        public void RereadDataFromDatasource()
        {
            Fill();
        }

        /// <summary>Widens each column to its longest text.</summary>
        public void AutoSizeColumns()
        {
            m_grid.AutoSizeCols();
        }

        public void AutoSizeCols()
        {
            AutoSizeColumns();
        }

        /// <summary>Widens the grid column to its longest text.</summary>
        public void AutoSizeColumn(int col)
        {
            if (col >= 0 && col < m_grid.Cols.Count)
                m_grid.AutoSizeCol(col);
        }

        /// <summary>Shows the image in the cell of the object's row and the grid column.</summary>
        public void SetCellImage(int row, int col, Image image)
        {
            if (row >= 0 && row < m_grid.Rows.Count - m_grid.Rows.Fixed && col >= 0 && col < m_grid.Cols.Count)
                m_grid.SetCellImage(row + m_grid.Rows.Fixed, col, image);
        }

        public void DeleteCurrent()
        {
            DeleteCurrent(DeleteQuestion);
        }

        /// <summary>Deletes the current object and its row, after BeforeSelectedDataDelete and the question (none: no question).</summary>
        public void DeleteCurrent(string question)
        {
            object item = Current;
            if (item == null)
                return;
            if (!string.IsNullOrEmpty(question) && Dependency.Resolve<IMessageService>().AskYesNoQuestion(question) != MessageServiceResult.Yes)
                return;
            DeleteData(new[] { item });
        }

        /// <summary>Saves every changed object (IsDirty); false when one could not be saved.</summary>
        public bool TrySaveUnsavedData()
        {
            bool saved = true;
            foreach (object item in Items)
            {
                PropertyInfo isDirty = item == null ? null : item.GetType().GetProperty("IsDirty");
                if (isDirty != null && (bool)isDirty.GetValue(item, null))
                    saved &= Save(item, out _);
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
            m_columns.Reorder(ordered);
        }

        public List<FlexGridColumnSettings> GetColumnSettings()
        {
            return m_columns.Select((c, i) => new FlexGridColumnSettings
            {
                Name = c.Name,
                Visible = c.Visible,
                Index = i,
                Width = c.Visible && m_shown.Contains(c) ? m_grid.Cols[m_shown.IndexOf(c)].Width : c.Width
            }).ToList();
        }

        /// <summary>A context menu of the grid to show and hide its columns.</summary>
        public void AddDefaultHeaderContextMenu()
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Opening += (sender, e) =>
            {
                menu.Items.Clear();
                foreach (GridColumn column in m_columns.Where(c => !string.IsNullOrEmpty(c.Caption)))
                {
                    GridColumn target = column;
                    ToolStripMenuItem item = new ToolStripMenuItem(column.Caption) { Checked = column.Visible, CheckOnClick = true };
                    item.CheckedChanged += (s, a) =>
                    {
                        target.Visible = item.Checked;
                        Fill();
                    };
                    menu.Items.Add(item);
                }
                e.Cancel = false;
            };
            m_grid.ContextMenuStrip = menu;
        }

        /// <summary>Adds a row with a new object (the DALObject's, which AddingNew may set up or replace, else of the list's item type).</summary>
        public void AddNew()
        {
            IList list = List;
            if (list == null)
            {
                return;
            }
            AddingNewEventArgs args = new AddingNewEventArgs();
            if (DALObject != null)
            {
                MethodInfo getNew = DALObject.GetType().GetMethod("GetNew", Type.EmptyTypes);
                if (getNew != null)
                    args.NewObject = getNew.Invoke(DALObject, null);
            }
            if (AddingNew != null)
            {
                AddingNew(this, args);
            }
            object item = args.NewObject ?? Activator.CreateInstance(ItemType(list));
            list.Add(item);
            Fill();
            SelectRow(item);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        /// <summary>A FlexGridEx the designer puts into the control becomes its grid.</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            FlexGridEx grid = e.Control as FlexGridEx;
            if (grid != null && grid != m_grid)
            {
                FlexGridEx old = m_grid;
                AdoptGrid(grid);
                Controls.Remove(old);
                old.Dispose();
            }
        }

        internal void RebuildColumns()
        {
            m_shown = null;
            Fill();
        }

        /// <summary>Makes a grid column of each visible GridColumn, unless the grid has them already.</summary>
        private void SyncColumns()
        {
            List<GridColumn> shown = m_columns.Where(c => c.Visible).ToList();
            if (m_shown != null && shown.SequenceEqual(m_shown) && m_grid.Cols.Count == shown.Count)
                return;
            m_shown = shown;
            m_grid.Cols.Fixed = 0;
            m_grid.Cols.Count = shown.Count;
            for (int c = 0; c < shown.Count; c++)
            {
                GridColumn column = shown[c];
                Column gridColumn = m_grid.Cols[c];
                gridColumn.Name = column.Name;
                gridColumn.Caption = column.Caption;
                // The cells of a column offering texts hold the text chosen, which the column converts (SetValue).
                gridColumn.DataType = column.ComboList == null ? column.DataType : typeof(string);
                gridColumn.ComboList = column.ComboList;
                gridColumn.Format = column.Format;
                gridColumn.TextAlign = column.TextAlign;
                gridColumn.Width = column.Width > 0 ? column.Width : 100;
            }
        }

        /// <summary>The list of DataSource; a sequence that is no list is copied into one.</summary>
        private IList List
        {
            get
            {
                IList list = m_dataSource as IList ?? (m_dataSource is IListSource ? ((IListSource)m_dataSource).GetList() : null);
                if (list == null && m_dataSource is IEnumerable && !(m_dataSource is string))
                    m_dataSource = list = ((IEnumerable)m_dataSource).Cast<object>().ToList();
                return list;
            }
        }

        private IList<object> Items
        {
            get { return List == null ? new List<object>() : List.Cast<object>().ToList(); }
        }

        private static Type ItemType(IList list)
        {
            Type type = list.GetType();
            Type generic = type.GetInterfaces().Concat(new[] { type }).FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>));
            return generic == null ? typeof(object) : generic.GetGenericArguments()[0];
        }

        /// <summary>
        /// Whether the grid ends in an empty row whose first edit adds a new object: how a grid that may add
        /// objects but shows no header strip (no "+") offers it.
        /// </summary>
        private bool HasNewRow
        {
            get { return m_allowAddNew && !m_menuVisible && m_allowEditing && List != null; }
        }

        private bool IsNewRow(int row)
        {
            return HasNewRow && row == m_grid.Rows.Count - 1 && row >= m_grid.Rows.Fixed && GetItem(row) == null;
        }

        private object GetItem(int row)
        {
            return row >= m_grid.Rows.Fixed && row < m_grid.Rows.Count ? m_grid.Rows[row].UserData : null;
        }

        private void AdoptGrid(FlexGridEx grid)
        {
            m_grid = grid;
            grid.Dock = DockStyle.Fill;
            grid.AllowEditing = m_allowEditing;
            grid.Rows.Fixed = 1;
            grid.RowColChange += (sender, e) => OnSelectionChanged();
            grid.BeforeEdit += Grid_BeforeEdit;
            grid.AfterEdit += Grid_AfterEdit;
            grid.MouseClick += Grid_MouseClick;
            grid.MouseMove += Grid_MouseMove;
            grid.MouseUp += Grid_MouseUp;
            grid.ValidateEdit += Grid_ValidateEdit;
            grid.BeforeRowColChange += Grid_BeforeRowColChange;
            if (!Controls.Contains(grid))
            {
                Controls.Add(grid);
                grid.BringToFront();
            }
            if (m_columns != null && m_columns.Count > 0)
            {
                RebuildColumns();
            }
        }

        private void Fill()
        {
            SyncColumns();
            int current = m_grid.Row;
            IList<object> items = Items;
            m_grid.Rows.Count = m_grid.Rows.Fixed + items.Count + (HasNewRow ? 1 : 0);
            for (int i = 0; i < items.Count; i++)
            {
                FillRow(m_grid.Rows.Fixed + i, items[i]);
            }
            if (HasNewRow)
            {
                m_grid.Rows[m_grid.Rows.Count - 1].UserData = null;
                for (int c = 0; c < m_shown.Count; c++)
                    m_grid.SetData(m_grid.Rows.Count - 1, c, null);
            }
            if (ExtendColumnNumber >= 0 && ExtendColumnNumber < m_grid.Cols.Count && Width > 0)
            {
                int others = m_grid.Cols.Cast<Column>().Where(c => c.Index != ExtendColumnNumber && c.Visible).Sum(c => c.WidthDisplay);
                m_grid.Cols[ExtendColumnNumber].Width = Math.Max(m_grid.Cols[ExtendColumnNumber].WidthDisplay, Width - others - 20);
            }
            // The cursor stays within the rows; one on the caption row (where a fill without rows left it) goes to the first data row.
            if (current >= m_grid.Rows.Count || (current >= 0 && current < m_grid.Rows.Fixed))
            {
                m_grid.Select(Math.Min(Math.Max(current, m_grid.Rows.Fixed), m_grid.Rows.Count - 1), Math.Max(m_grid.Col, 0));
            }
            if (AfterFilter != null)
            {
                AfterFilter(this, EventArgs.Empty);
            }
        }

        private void FillRow(int row, object item)
        {
            Row gridRow = m_grid.Rows[row];
            gridRow.UserData = item;
            gridRow.Style = null;
            for (int c = 0; c < m_shown.Count; c++)
            {
                GridColumn column = m_shown[c];
                m_grid.SetData(row, c, column.DataMap != null ? column.GetText(item) : column.GetValue(item));
                UnboundImageGridColumn imageColumn = column as UnboundImageGridColumn;
                if (imageColumn != null)
                    m_grid.SetCellImage(row, c, imageColumn.GetImage(item));
                FontStyleAndColor? look = column.FontStyleAndColor == null ? null : column.FontStyleAndColor(item);
                if (look != null)
                {
                    CellStyle style = m_grid.Styles.Add("row" + row + "col" + c, m_grid.Styles.Normal);
                    if (!look.Value.Colors.BackColor.IsEmpty)
                    {
                        style.BackColor = look.Value.Colors.BackColor;
                    }
                    if (!look.Value.Colors.ForeColor.IsEmpty)
                    {
                        style.ForeColor = look.Value.Colors.ForeColor;
                    }
                    if (look.Value.FontStyle != null)
                    {
                        style.Font = new Font(m_grid.Font, look.Value.FontStyle.Value);
                    }
                    m_grid.SetCellStyle(row, c, style);
                }
            }
        }

        private void OnSelectionChanged()
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, EventArgs.Empty);
            }
            if (SelectedDataChanged != null)
            {
                SelectedDataChanged(this, EventArgs.Empty);
            }
        }

        private void Grid_BeforeEdit(object sender, RowColEventArgs e)
        {
            GridColumn column = e.Col < m_shown.Count ? m_shown[e.Col] : null;
            e.Cancel = (GetItem(e.Row) == null && !IsNewRow(e.Row)) || column == null || !column.AllowEditing || column.HandlesClick;
            LookupGridColumn lookup = column as LookupGridColumn;
            if (lookup != null && !e.Cancel)
            {
                // The cell offers the texts of the row's choices (or takes a typed one), which the column converts (SetValue).
                m_grid.Cols[e.Col].DataType = typeof(string);
                m_grid.Cols[e.Col].ComboList = "|" + string.Join("|", lookup.GetChoices(GetItem(e.Row)).Cast<object>().Select(lookup.GetChoiceText));
            }
        }

        private void Grid_AfterEdit(object sender, RowColEventArgs e)
        {
            bool added = IsNewRow(e.Row) && e.Col < m_shown.Count;
            if (added)
            {
                // The first value typed into the empty last row makes the row's new object.
                object value = m_grid.GetData(e.Row, e.Col);
                AddNew();
                m_grid.SetData(e.Row, e.Col, value);
            }
            object item = GetItem(e.Row);
            if (item == null || e.Col >= m_shown.Count)
            {
                return;
            }
            m_shown[e.Col].SetValue(item, m_grid.GetData(e.Row, e.Col));
            if (added && m_shown[e.Col] is LookupGridColumn && m_shown[e.Col].GetText(item).Length == 0)
            {
                // A text the lookup column knows no choice of makes no row.
                List.Remove(item);
                Fill();
                return;
            }
            EndEdit(e.Row, item);
        }

        private void EndEdit(int row, object item)
        {
            if (EnableSmartSave)
            {
                Save(item, out _);
            }
            FillRow(row, item);
            if (AfterEdit != null)
            {
                AfterEdit(this, EventArgs.Empty);
            }
        }

        private readonly ToolTip m_noteTip = new ToolTip();

        /// <summary>Shows the note of the cell under the mouse (its column's NoteText).</summary>
        private void Grid_MouseMove(object sender, MouseEventArgs e)
        {
            int col = m_grid.MouseCol;
            object item = GetItem(m_grid.MouseRow);
            string note = item == null || col < 0 || col >= m_shown.Count || m_shown[col].NoteText == null ? null : m_shown[col].NoteText(item);
            if (m_noteTip.GetToolTip(m_grid) != (note ?? string.Empty))
                m_noteTip.SetToolTip(m_grid, note);
        }

        private void Grid_MouseClick(object sender, MouseEventArgs e)
        {
            int row = m_grid.MouseRow, col = m_grid.MouseCol;
            object item = GetItem(row);
            if (item == null || col < 0 || col >= m_shown.Count)
            {
                return;
            }
            GridColumn column = m_shown[col];
            if (CellClick != null)
            {
                CellClick(this, EventArgs.Empty);
            }
            if (column.HandlesClick)
            {
                column.PerformClick(item);
                if (!IsDisposed && row < m_grid.Rows.Count)
                {
                    FillRow(row, item);
                }
            }
            else if (column is LookupGridColumn && m_allowEditing && column.AllowEditing)
            {
                ShowChoices((LookupGridColumn)column, row, item, e.Location);
            }
        }

        private void ShowChoices(LookupGridColumn column, int row, object item, Point location)
        {
            ContextMenuStrip choices = new ContextMenuStrip();
            List<object> values = column.GetChoices(item).Cast<object>().ToList();
            if (column.Configuration.AllowNull)
            {
                values.Insert(0, null);
            }
            foreach (object value in values)
            {
                object choice = value;
                choices.Items.Add(column.GetChoiceText(choice), null, (s, a) =>
                {
                    column.SetValue(item, choice);
                    EndEdit(row, item);
                });
            }
            choices.Show(m_grid, location);
        }

        private void Grid_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && DataContextMenu != null && (m_grid.MouseRow >= m_grid.Rows.Fixed || ShowDataContextMenueInEmptyAre))
                DataContextMenu.Show(m_grid, e.Location);
        }

        private void Grid_ValidateEdit(object sender, ValidateEditEventArgs e)
        {
            if (ValidateCellEdit == null)
                return;
            var args = new ValidateCellEditEventArgs(e.Row - m_grid.Rows.Fixed, e.Col, m_grid.Editor);
            ValidateCellEdit(this, args);
            e.Cancel = args.Cancel;
        }

        private void Grid_BeforeRowColChange(object sender, RangeEventArgs e)
        {
            if (BeforeSelectedDataChange == null || e.OldRange.r1 == e.NewRange.r1)
                return;
            var args = new CancelEventArgs();
            BeforeSelectedDataChange(this, args);
            e.Cancel = args.Cancel;
        }

        private void SaveCurrent()
        {
            FinishEditing(true);
            IDataClass item = Current as IDataClass;
            string message;
            if (item != null && !Save(item, out message) && !string.IsNullOrEmpty(message))
            {
                Dependency.Resolve<IMessageService>().ShowWarning(message);
            }
        }

        /// <summary>Deletes the selected objects, unless BeforeSelectedDataDelete cancels.</summary>
        private void DeleteSelectedData()
        {
            DeleteData(GetSelectedData());
        }

        private void DeleteData(IList selected)
        {
            IList list = List;
            if (selected.Count == 0 || list == null)
            {
                return;
            }
            CancelEventArgs args = new CancelEventArgs();
            if (BeforeSelectedDataDelete != null)
            {
                BeforeSelectedDataDelete(this, args);
            }
            if (args.Cancel)
            {
                return;
            }
            foreach (object item in selected)
            {
                IDataClass data = item as IDataClass;
                if (data != null ? data.Delete() : !EnableSmartSave || CallMethod(item, "Delete"))
                {
                    list.Remove(item);
                }
            }
            Fill();
            if (SelectedDataDeleted != null)
            {
                SelectedDataDeleted(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Saves the object: a data class by its Save, another object by its Save method if it has one; false when that failed,
        /// or (unsaved) while a lookup column that allows no null has no value; the message tells why it was not saved (such a column by its caption).
        /// </summary>
        private bool Save(object item, out string message)
        {
            IDataClass data = item as IDataClass;
            LookupGridColumn empty = m_shown.OfType<LookupGridColumn>().FirstOrDefault(c => !c.Configuration.AllowNull && c.GetText(item).Length == 0);
            message = null;
            if (empty != null)
            {
                message = string.Format(Properties.Resources.ctrlDataClassGrid_ValueRequired, empty.Caption);
                return false;
            }
            return data != null ? data.Save(out message) : CallMethod(item, "Save");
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

        /// <summary>Prints the visible columns of the rows as a table (in a preview unless the print options say otherwise).</summary>
        private void Print()
        {
            List<Column> columns = m_grid.Cols.Cast<Column>().Where(c => c.Visible).ToList();
            int next = 0;
            using (PrintDocument document = new PrintDocument())
            {
                document.DocumentName = PrintOptions == null ? Name : PrintOptions.DialogCaption;
                document.BeginPrint += (sender, e) => next = 0;
                document.PrintPage += (sender, e) =>
                {
                    float y = e.MarginBounds.Top, lineHeight = Font.GetHeight(e.Graphics) + 2;
                    float width = (float)e.MarginBounds.Width / Math.Max(columns.Count, 1);
                    e.Graphics.DrawString(document.DocumentName, new Font(Font, FontStyle.Bold), Brushes.Black, e.MarginBounds.Left, y);
                    y += lineHeight * 2;
                    for (; next < m_grid.Rows.Count && y + lineHeight < e.MarginBounds.Bottom; next++, y += lineHeight)
                    {
                        for (int c = 0; c < columns.Count; c++)
                        {
                            string text = next < m_grid.Rows.Fixed ? columns[c].Caption : Convert.ToString(m_grid.GetData(next, columns[c].Index));
                            e.Graphics.DrawString(text ?? string.Empty, Font, Brushes.Black, new RectangleF(e.MarginBounds.Left + c * width, y, width, lineHeight));
                        }
                    }
                    e.HasMorePages = next < m_grid.Rows.Count;
                };
                if (PrintOptions != null && PrintOptions.DefaultOutputFunction == OutputFunction.DefaultPrinter)
                {
                    document.Print();
                }
                else
                {
                    using (PrintPreviewDialog preview = new PrintPreviewDialog { Document = document, Text = document.DocumentName })
                    {
                        preview.ShowDialog(this);
                    }
                }
            }
        }

        private class GridColumnCollection : Collection<GridColumn>
        {
            private readonly ctrlDataClassGrid m_owner;

            public GridColumnCollection(ctrlDataClassGrid owner)
            {
                m_owner = owner;
            }

            protected override void InsertItem(int index, GridColumn item)
            {
                base.InsertItem(index, item);
                m_owner.RebuildColumns();
            }

            protected override void RemoveItem(int index)
            {
                base.RemoveItem(index);
                m_owner.RebuildColumns();
            }

            /// <summary>Puts the columns into the order given.</summary>
            public void Reorder(IList<GridColumn> ordered)
            {
                Items.Clear();
                foreach (GridColumn column in ordered)
                    Items.Add(column);
                m_owner.RebuildColumns();
            }
        }
    }
}
