// Stand-in for ComponentOne C1FlexGrid: a working cell grid on Windows Forms. It keeps rows,
// columns, cell values, styles and merged ranges, paints them (raising OwnerDrawCell in owner-draw
// mode), scrolls, selects with mouse and keys, and edits a cell in a text box (a masked one with its column's EditMask,
// whose text with the mask's literals becomes the value) or a list of its column's DataMap or ComboList.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public partial class C1FlexGridBase : Util.BaseControls.ScrollableControl, ISupportInitialize
    {
        private readonly HScrollBar m_hScroll = new HScrollBar();
        private readonly VScrollBar m_vScroll = new VScrollBar();
        private ScrollBars m_scrollBars = ScrollBars.Both;
        private int m_row = -1, m_col = -1, m_rowSel = -1, m_colSel = -1;
        private Control m_editor;
        private int m_editRow, m_editCol;
        private bool m_mouseSelecting;
        private bool m_redraw = true;

        public event OwnerDrawCellEventHandler OwnerDrawCell;
        public event GridChangedEventHandler GridChanged;
        public event RangeEventHandler BeforeRowColChange;
        public event EventHandler RowColChange;
        public event RowColEventHandler AfterEdit;
        public event RowColEventHandler BeforeEdit;
        public event RowColEventHandler StartEdit;
        public event ValidateEditEventHandler ValidateEdit;
        public event BeforeMouseDownEventHandler BeforeMouseDown;

        public C1FlexGridBase()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                     | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor, true);
            Styles = new CellStyleCollection(this);
            Rows = new RowCollection(this);
            Cols = new ColumnCollection(this);
            MergedRanges = new CellRangeCollection(this);
            Rows.Count = 50;
            Cols.Count = 10;
            Rows.Fixed = 1;
            Cols.Fixed = 1;
            AllowEditing = true;
            FocusRect = FocusRectEnum.Light;
            m_hScroll.Dock = DockStyle.Bottom;
            m_vScroll.Dock = DockStyle.Right;
            // Shown only when needed; showing one repaints the grid at once.
            m_hScroll.Visible = false;
            m_vScroll.Visible = false;
            m_hScroll.Scroll += (s, e) => Invalidate();
            m_vScroll.Scroll += (s, e) => Invalidate();
            m_hScroll.ValueChanged += (s, e) => OnScrolled();
            m_vScroll.ValueChanged += (s, e) => OnScrolled();
            Controls.Add(m_hScroll);
            Controls.Add(m_vScroll);
            Select(Rows.Fixed, Cols.Fixed);
        }

        #region Properties

        public RowCollection Rows { get; private set; }
        public ColumnCollection Cols { get; private set; }
        public CellStyleCollection Styles { get; private set; }
        public CellRangeCollection MergedRanges { get; private set; }
        public AllowMergingEnum AllowMerging { get; set; }
        public AllowDraggingEnum AllowDragging { get; set; }
        public AllowSortingEnum AllowSorting { get; set; }
        public bool AllowEditing { get; set; }
        public bool AutoGenerateColumns { get; set; }
        public DrawModeEnum DrawMode { get; set; }
        public bool ExtendLastCol { get; set; }
        public ShowSortPositionEnum ShowSortPosition { get; set; }
        public FocusRectEnum FocusRect { get; set; }

        /// <summary>
        /// The column setup as the designer stores it: "count,fixed,frozen,?,?,defaultSize,Columns:...";
        /// the count, the fixed columns and the default width are taken over.
        /// </summary>
        [Browsable(false)]
        public string ColumnInfo
        {
            // The getter writes no column settings after "Columns:" and always gives 0 for the
            // frozen count, while C1FlexGrid lists each column's settings there.
            get { return string.Format("{0},{1},0,0,0,{2},Columns:", Cols.Count, Cols.Fixed, Cols.DefaultSize); }
            set
            {
                string[] parts = (value ?? string.Empty).Split(',');
                int number;
                if (parts.Length > 0 && int.TryParse(parts[0], out number)) Cols.Count = number;
                if (parts.Length > 1 && int.TryParse(parts[1], out number)) Cols.Fixed = number;
                // The rest of the string, such as the frozen count and the per-column settings, is
                // ignored here; C1FlexGrid reads those as well.
                if (parts.Length > 5 && int.TryParse(parts[5], out number)) Cols.DefaultSize = number;
            }
        }

        public ScrollBars ScrollBars
        {
            get { return m_scrollBars; }
            set { m_scrollBars = value; LayoutChanged(); }
        }

        /// <summary>While false the grid does not repaint.</summary>
        public bool Redraw
        {
            get { return m_redraw; }
            set { m_redraw = value; if (value) Invalidate(); }
        }

        public int Row
        {
            get { return m_row; }
            set { Select(value, m_col); }
        }

        public int Col
        {
            get { return m_col; }
            set { Select(m_row, value); }
        }

        public int RowSel
        {
            get { return m_rowSel; }
        }

        public int ColSel
        {
            get { return m_colSel; }
        }

        public CellRange Selection
        {
            get { return new CellRange(this, m_row, m_col, m_rowSel, m_colSel); }
        }

        /// <summary>Row under the mouse, or -1.</summary>
        public int MouseRow { get; private set; }

        /// <summary>Column under the mouse, or -1.</summary>
        public int MouseCol { get; private set; }

        /// <summary>The open cell editor, or null when no cell is being edited.</summary>
        public Control Editor
        {
            get { return m_editor; }
        }

        /// <summary>How far the scrollable part is scrolled, as negative offsets.</summary>
        public Point ScrollPosition
        {
            get { return new Point(-m_hScroll.Value, -m_vScroll.Value); }
            set
            {
                m_hScroll.Value = Math.Max(m_hScroll.Minimum, Math.Min(-value.X, m_hScroll.Maximum));
                m_vScroll.Value = Math.Max(m_vScroll.Minimum, Math.Min(-value.Y, m_vScroll.Maximum));
                Invalidate();
            }
        }

        #endregion

        #region Cells

        internal Row.CellInfo GetCellInfo(int row, int col, bool create)
        {
            if (row < 0 || col < 0 || row >= Rows.Count || col >= Cols.Count) return null;
            return Rows[row].GetCell(Cols[col], create);
        }

        /// <summary>The cell's value (a bound row's bound column: its item's); the first fixed row gives the column's caption where its cell holds none.</summary>
        public object GetData(int row, int col)
        {
            System.Reflection.PropertyInfo property = row >= 0 && col >= 0 ? GetBoundProperty(row, col) : null;
            if (property != null) return property.GetValue(Rows[row].DataSource, null);
            var cell = GetCellInfo(row, col, false);
            object data = cell == null ? null : cell.Data;
            return data == null && row == 0 && Rows.Fixed > 0 && col >= 0 && col < Cols.Count ? Cols[col].Caption : data;
        }

        /// <summary>Sets the cell's value (in the new row after its item is added) and writes it to a bound row's item.</summary>
        public bool SetData(int row, int col, object data)
        {
            if (m_newRow != null && row >= 0 && row < Rows.Count && Rows[row] == m_newRow) AddNewItem();
            var cell = GetCellInfo(row, col, true);
            if (cell == null) return false;
            cell.Data = data;
            WriteToDataSource(row, col, data);
            OnCellChanged(row, col);
            Invalidate();
            return true;
        }

        /// <summary>Sets the cell's value, converted to the column's data type first with coerce.</summary>
        public bool SetData(int row, int col, object data, bool coerce)
        {
            if (coerce && data != null && col >= 0 && col < Cols.Count && Cols[col].DataType != null && !Cols[col].DataType.IsInstanceOfType(data))
            {
                try
                {
                    data = System.Convert.ChangeType(data, System.Nullable.GetUnderlyingType(Cols[col].DataType) ?? Cols[col].DataType, System.Globalization.CultureInfo.CurrentCulture);
                }
                catch (System.Exception exception) when (exception is System.FormatException || exception is System.InvalidCastException)
                {
                    return false;
                }
            }
            return SetData(row, col, data);
        }

        public CellStyle GetCellStyle(int row, int col)
        {
            var cell = GetCellInfo(row, col, false);
            return cell == null ? null : cell.Style;
        }

        /// <summary>Sets the named style on the cell; an unknown name clears the cell's style.</summary>
        public void SetCellStyle(int row, int col, string styleName)
        {
            SetCellStyle(row, col, Styles[styleName]);
        }

        public void SetCellStyle(int row, int col, CellStyle style)
        {
            var cell = GetCellInfo(row, col, true);
            if (cell == null) return;
            cell.Style = style;
            Invalidate();
        }

        public CellRange GetCellRange(int row, int col)
        {
            return new CellRange(this, row, col, row, col);
        }

        public CellRange GetCellRange(int row1, int col1, int row2, int col2)
        {
            return new CellRange(this, row1, col1, row2, col2);
        }

        /// <summary>The merged range holding the cell, or the cell alone.</summary>
        public CellRange GetMergedRange(int row, int col)
        {
            return GetMergedRange(row, col, true);
        }

        /// <summary>The merged range holding the cell (clip: within the visible area).</summary>
        public virtual CellRange GetMergedRange(int row, int col, bool clip)
        {
            // Only the ranges in MergedRanges merge here, in any mode other than None, and clip is
            // ignored; C1FlexGrid also merges adjacent equal cells in modes such as Free or
            // RestrictRows, and with clip true trims the range to the visible cells.
            if (AllowMerging != AllowMergingEnum.None)
            {
                foreach (CellRange range in MergedRanges.Items)
                {
                    if (range.Contains(row, col)) return new CellRange(this, range.r1, range.c1, range.r2, range.c2);
                }
            }
            return GetCellRange(row, col);
        }

        /// <summary>Clears values, styles and user data of every cell; rows and columns stay.</summary>
        public void Clear()
        {
            foreach (Row row in Rows) row.Cells.Clear();
            Invalidate();
        }

        #endregion

        #region Selection

        public bool IsCellCursor(int row, int col)
        {
            return row == m_row && col == m_col;
        }

        /// <summary>True for cells of the selected block other than the cursor cell.</summary>
        public virtual bool IsCellHighlighted(int row, int col)
        {
            if (IsCellCursor(row, col)) return false;
            if (row < Rows.Fixed || col < Cols.Fixed) return false;
            return Selection.Contains(row, col);
        }

        public void Select(int row, int col)
        {
            Select(row, col, row, col);
        }

        public void Select(CellRange range)
        {
            Select(range.r1, range.c1, range.r2, range.c2);
        }

        /// <summary>
        /// Moves the cursor to (row, col) and the selection end to (rowSel, colSel), raising
        /// BeforeRowColChange (cancellable) and RowColChange when the cursor moves, then
        /// OnAfterSelChange.
        /// </summary>
        public void Select(int row, int col, int rowSel, int colSel)
        {
            var oldRange = Selection;
            var newRange = new CellRange(this, row, col, rowSel, colSel);
            bool cursorMoves = row != m_row || col != m_col;
            if (cursorMoves)
            {
                var before = new RangeEventArgs(oldRange, newRange);
                if (BeforeRowColChange != null) BeforeRowColChange(this, before);
                if (before.Cancel) return;
                FinishEditing(true);
            }
            m_row = row;
            m_col = col;
            m_rowSel = rowSel;
            m_colSel = colSel;
            if (cursorMoves) MakeCurrent(row);
            if (cursorMoves && RowColChange != null) RowColChange(this, EventArgs.Empty);
            OnSelectionChanged(cursorMoves, oldRange, newRange);
            OnAfterSelChange(new RangeEventArgs(oldRange, newRange));
            Invalidate();
        }

        protected virtual void OnAfterSelChange(RangeEventArgs e)
        {
        }

        /// <summary>After rows went: the cursor and the selection end are no more than the last row (-1 with none beyond the fixed ones), as SelChange then tells.</summary>
        internal void KeepCursorInRows()
        {
            int last = Rows.Count > Rows.Fixed ? Rows.Count - 1 : -1;
            if (m_row > last || m_rowSel > last) Select(Math.Min(m_row, last), m_col, Math.Min(m_rowSel, last), m_colSel);
        }

        /// <summary>Rows inserted (count above 0) or one removed (-1) at the index above the cursor or the selection end keep these on their rows.</summary>
        internal void KeepCursorOnItsRow(RowColCollection rows, int index, int count)
        {
            if (rows != Rows) return;
            if (index < m_row || (count > 0 && index == m_row)) m_row += count;
            if (index < m_rowSel || (count > 0 && index == m_rowSel)) m_rowSel += count;
        }

        public void Invalidate(CellRange range)
        {
            var top = GetCellRect(range.TopRow, range.LeftCol);
            var bottom = GetCellRect(range.BottomRow, range.RightCol);
            Invalidate(Rectangle.Union(top, bottom));
        }

        #endregion

        #region Editing

        public void StartEditing(int row, int col)
        {
            if (!AllowEditing || (col < Cols.Count && col >= 0 && !Cols[col].AllowEditing) || (row < Rows.Count && row >= 0 && !Rows[row].AllowEditing) || row < Rows.Fixed || col < Cols.Fixed || row >= Rows.Count || col >= Cols.Count) return;
            FinishEditing(true);
            var before = new RowColEventArgs(row, col);
            if (BeforeEdit != null) BeforeEdit(this, before);
            if (before.Cancel) return;
            var start = new RowColEventArgs(row, col);
            if (StartEdit != null) StartEdit(this, start);
            if (start.Cancel) return;
            m_editRow = row;
            m_editCol = col;
            m_editor = Cols[col].DataMap != null ? MapEditor(Cols[col].DataMap)
                : !string.IsNullOrEmpty(Cols[col].ComboList) ? ComboEditor(Cols[col].ComboList)
                : string.IsNullOrEmpty(Cols[col].EditMask) ? new TextBox { BorderStyle = System.Windows.Forms.BorderStyle.None } : (Control)new MaskedTextBox(Cols[col].EditMask) { BorderStyle = System.Windows.Forms.BorderStyle.None };
            m_editor.Bounds = GetCellRect(row, col);
            m_editor.Text = GetDisplayText(row, col);
            m_editor.BackColor = Styles.Editor.BackColor;
            m_editor.ForeColor = Styles.Editor.ForeColor;
            OnSetupEditor(row, col);
            m_editor.KeyDown += Editor_KeyDown;
            m_editor.LostFocus += (s, e) => FinishEditing(true);
            Controls.Add(m_editor);
            m_editor.Focus();
        }

        /// <summary>The editor of a column's ComboList: its items (separated by "|") as a drop-down list, one that also takes typed text when the list begins with "|".</summary>
        private static ComboBox ComboEditor(string comboList)
        {
            // A list of "..." gives a drop-down holding that one text here, while C1FlexGrid shows
            // an ellipsis button for it.
            var combo = new ComboBox { DropDownStyle = comboList.StartsWith("|") ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList };
            combo.Items.AddRange(comboList.TrimStart('|').Split('|'));
            return combo;
        }

        /// <summary>The editor of a column's DataMap: the values the keys show, as a drop-down list.</summary>
        private static ComboBox MapEditor(System.Collections.IDictionary dataMap)
        {
            var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            combo.Items.AddRange(new System.Collections.ArrayList(dataMap.Values).ToArray());
            return combo;
        }

        /// <summary>Closes the editor; with save the text becomes the cell value and AfterEdit follows.</summary>
        public void FinishEditing(bool save)
        {
            var editor = m_editor;
            if (editor == null) return;
            if (save && ValidateEdit != null)
            {
                var validate = new ValidateEditEventArgs(m_editRow, m_editCol);
                ValidateEdit(this, validate);
                // A refused value keeps the editor open.
                if (validate.Cancel) return;
            }
            m_editor = null;
            Controls.Remove(editor);
            if (save)
            {
                SetData(m_editRow, m_editCol, ConvertEdited(editor.Text, m_editRow, m_editCol));
                OnAfterEdit(new RowColEventArgs(m_editRow, m_editCol));
            }
            editor.Dispose();
            Focus();
        }

        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
            {
                FinishEditing(true);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                FinishEditing(false);
                e.Handled = true;
            }
        }

        protected virtual void OnAfterEdit(RowColEventArgs e)
        {
            if (AfterEdit != null) AfterEdit(this, e);
        }

        #endregion

        #region Layout

        private int FixedWidth
        {
            get { return Cols.GetStart(Math.Min(Cols.Fixed, Cols.Count)); }
        }

        private int FixedHeight
        {
            get { return Rows.GetStart(Math.Min(Rows.Fixed, Rows.Count)); }
        }

        /// <summary>The cell's rectangle in client coordinates (scrolled cells move, fixed ones stay).</summary>
        public Rectangle GetCellRect(int row, int col)
        {
            if (row < 0 || col < 0 || row >= Rows.Count || col >= Cols.Count) return Rectangle.Empty;
            int x = Cols[col].Left - (col >= Cols.Fixed ? m_hScroll.Value : 0);
            int y = Rows[row].Top - (row >= Rows.Fixed ? m_vScroll.Value : 0);
            int width = Cols[col].WidthDisplay;
            if (ExtendLastCol && col == LastVisibleCol)
                width = Math.Max(width, DataArea.Right - x);
            return new Rectangle(x, y, width, Rows[row].HeightDisplay);
        }

        private int LastVisibleCol
        {
            get
            {
                for (int c = Cols.Count - 1; c >= 0; c--)
                    if (Cols[c].Visible) return c;
                return -1;
            }
        }

        private Rectangle DataArea
        {
            get
            {
                var area = ClientRectangle;
                if (m_vScroll.Visible) area.Width -= m_vScroll.Width;
                if (m_hScroll.Visible) area.Height -= m_hScroll.Height;
                return area;
            }
        }

        /// <summary>Called when sizes, counts or visibility change: updates scroll bars and repaints.</summary>
        internal void LayoutChanged()
        {
            if (Rows == null || Cols == null) return;
            UpdateScrollBars();
            if (GridChanged != null) GridChanged(this, new GridChangedEventArgs(GridChangedTypeEnum.RepaintGrid));
            Invalidate();
        }

        private void UpdateScrollBars()
        {
            int contentWidth = Cols.TotalSize, contentHeight = Rows.TotalSize;
            bool allowH = m_scrollBars == ScrollBars.Horizontal || m_scrollBars == ScrollBars.Both;
            bool allowV = m_scrollBars == ScrollBars.Vertical || m_scrollBars == ScrollBars.Both;
            bool needH = allowH && contentWidth > ClientSize.Width;
            bool needV = allowV && contentHeight > ClientSize.Height - (needH ? m_hScroll.Height : 0);
            needH = allowH && contentWidth > ClientSize.Width - (needV ? m_vScroll.Width : 0);
            if (m_hScroll.Visible != needH || m_vScroll.Visible != needV)
            {
                // Showing a scroll bar repaints the grid at once; once the grid has a window and is
                // shown this waits for the message loop, so no cell is painted while its owner is
                // still being built (a hidden grid's bars read as hidden, so it sets them at once).
                if (IsHandleCreated && Visible)
                    BeginInvoke((Action)(() => { m_hScroll.Visible = needH; m_vScroll.Visible = needV; UpdateScrollBars(); Invalidate(); }));
                else
                {
                    m_hScroll.Visible = needH;
                    m_vScroll.Visible = needV;
                }
            }
            SetRange(m_hScroll, needH, contentWidth - FixedWidth, DataArea.Width - FixedWidth);
            SetRange(m_vScroll, needV, contentHeight - FixedHeight, DataArea.Height - FixedHeight);
        }

        private static void SetRange(ScrollBar bar, bool needed, int content, int view)
        {
            view = Math.Max(1, view);
            bar.Minimum = 0;
            bar.LargeChange = view;
            bar.SmallChange = 17;
            bar.Maximum = needed ? Math.Max(0, content) : 0;
            int max = Math.Max(0, bar.Maximum - bar.LargeChange + 1);
            if (bar.Value > max) bar.Value = max;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (Rows != null) UpdateScrollBars();
        }

        private void HitTest(Point p, out int row, out int col)
        {
            row = Find(Rows.Count, Rows.Fixed, i => Rows[i].HeightDisplay, p.Y, m_vScroll.Value);
            col = Find(Cols.Count, Cols.Fixed, i => Cols[i].WidthDisplay, p.X, m_hScroll.Value);
        }

        private static int Find(int count, int fixedCount, Func<int, int> size, int pos, int scroll)
        {
            int start = 0;
            for (int i = 0; i < count; i++)
            {
                int s = start - (i >= fixedCount ? scroll : 0);
                if (pos >= s && pos < s + size(i))
                {
                    if (i >= fixedCount || pos >= 0) return i;
                }
                start += size(i);
            }
            return -1;
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!m_redraw || IsUpdating) return;
            var g = e.Graphics;
            var area = DataArea;
            g.FillRectangle(new SolidBrush(Styles.EmptyArea.BackColor), area);
            var drawn = new System.Collections.Generic.HashSet<Rectangle>();
            // Scrollable cells first, then fixed rows and columns over them.
            PaintCells(g, area, drawn, false, false);
            PaintCells(g, area, drawn, true, false);
            PaintCells(g, area, drawn, false, true);
            PaintCells(g, area, drawn, true, true);
        }

        private void PaintCells(Graphics g, Rectangle area, System.Collections.Generic.HashSet<Rectangle> drawn,
            bool fixedRows, bool fixedCols)
        {
            for (int r = fixedRows ? 0 : Rows.Fixed; r < (fixedRows ? Math.Min(Rows.Fixed, Rows.Count) : Rows.Count); r++)
            {
                if (!Rows[r].Visible) continue;
                for (int c = fixedCols ? 0 : Cols.Fixed; c < (fixedCols ? Math.Min(Cols.Fixed, Cols.Count) : Cols.Count); c++)
                {
                    if (!Cols[c].Visible) continue;
                    var rect = GetCellRect(r, c);
                    if (!rect.IntersectsWith(area)) continue;
                    var range = GetMergedRange(r, c);
                    if (!range.IsSingleCell)
                    {
                        rect = Rectangle.Union(GetCellRect(range.TopRow, range.LeftCol), GetCellRect(range.BottomRow, range.RightCol));
                        if (!drawn.Add(rect)) continue;
                    }
                    var clip = g.Clip;
                    int clipLeft = fixedCols ? 0 : FixedWidth, clipTop = fixedRows ? 0 : FixedHeight;
                    g.SetClip(Rectangle.FromLTRB(clipLeft, clipTop, area.Right, area.Bottom));
                    PaintCell(g, range.TopRow, range.LeftCol, rect);
                    g.Clip = clip;
                }
            }
        }

        private void PaintCell(Graphics g, int row, int col, Rectangle rect)
        {
            // Takes the first style that is set as a whole, with no merging of partly set styles,
            // and Highlight below replaces the cell's own style; C1FlexGrid combines cell, row,
            // column and grid styles property by property.
            var style = GetCellStyle(row, col) ?? Rows[row].Style ?? Cols[col].Style;
            if (row < Rows.Fixed || col < Cols.Fixed) style = style ?? Styles.Fixed;
            else if (IsCellHighlighted(row, col)) style = Styles.Highlight;
            style = style ?? Styles.Normal;
            var info = GetCellInfo(row, col, false);
            string text = GetDisplayText(row, col);
            var image = info == null ? null : info.Image ?? CheckImage(info.Check);
            var map = Cols[col].ImageMap;
            if (image == null && map != null && info != null && info.Data != null && map.Contains(info.Data))
            {
                image = map[info.Data] as Image;
                if (!Cols[col].ImageAndText) text = string.Empty;
            }
            if (col == Tree.Column && Rows[row].IsNode) rect = new Rectangle(rect.X + Rows[row].Node.Level * Tree.Indent, rect.Y, Math.Max(0, rect.Width - Rows[row].Node.Level * Tree.Indent), rect.Height);

            bool handled = false;
            if (DrawMode == DrawModeEnum.OwnerDraw && OwnerDrawCell != null)
            {
                var args = new OwnerDrawCellEventArgs(this, g, row, col, rect, style, text, image);
                OwnerDrawCell(this, args);
                handled = args.Handled;
                style = args.Style ?? style;
                text = args.Text;
                image = args.Image;
            }
            TextAlignEnum textAlign = style.m_textAlign ?? Cols[col].TextAlign;
            // Only the horizontal part of TextAlign is used: the text is centered vertically, or
            // starts at the top with word wrap, whereas C1FlexGrid also places it at the top or
            // bottom.
            TextFormatFlags align = textAlign >= TextAlignEnum.RightTop && textAlign <= TextAlignEnum.RightBottom ? TextFormatFlags.Right
                : textAlign >= TextAlignEnum.CenterTop && textAlign <= TextAlignEnum.CenterBottom ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left;
            if (!handled) DrawCellParts(g, rect, style, text, image, DrawCellFlags.All, align);
            if (ShowErrors && GetCellErrorInfo != null && row >= Rows.Fixed)
            {
                var error = new GetErrorInfoEventArgs(row, col);
                GetCellErrorInfo(this, error);
                if (!string.IsNullOrEmpty(error.ErrorText))
                    g.FillPolygon(Brushes.Red, new[] { new Point(rect.Right - 6, rect.Top), new Point(rect.Right, rect.Top), new Point(rect.Right, rect.Top + 6) });
            }
            // Every FocusRect other than None draws the same dotted focus rectangle here;
            // C1FlexGrid draws it by the setting, for example thicker with Heavy.
            if (IsCellCursor(row, col) && Focused && FocusRect != FocusRectEnum.None && m_editor == null)
                ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(rect, -1, -1));
        }

        internal void DrawCellParts(Graphics g, Rectangle rect, CellStyle style, string text, Image image, DrawCellFlags flags, TextFormatFlags align = TextFormatFlags.Left)
        {
            style = style ?? Styles.Normal;
            if ((flags & DrawCellFlags.Background) != 0)
            {
                using (var brush = new SolidBrush(style.BackColor)) g.FillRectangle(brush, rect);
            }
            if ((flags & DrawCellFlags.Content) != 0)
            {
                var textRect = Rectangle.Inflate(rect, -2, 0);
                if (image != null)
                {
                    // Only RightCenter and RightTop put the image on the right, and only RightTop
                    // moves it to the top; every other ImageAlign draws it at the left, centered
                    // vertically, unlike C1FlexGrid, which honors each setting.
                    bool right = style.ImageAlign == ImageAlignEnum.RightCenter || style.ImageAlign == ImageAlignEnum.RightTop;
                    int x = right ? rect.Right - image.Width - 1 : rect.X + 1;
                    int y = style.ImageAlign == ImageAlignEnum.RightTop ? rect.Y + 1 : rect.Y + (rect.Height - image.Height) / 2;
                    g.DrawImage(image, x, y, image.Width, image.Height);
                    if (!right) textRect.X += image.Width + 2;
                    textRect.Width -= image.Width + 2;
                }
                if (!string.IsNullOrEmpty(text))
                {
                    TextRenderer.DrawText(g, text, style.Font, textRect, style.ForeColor,
                        align | (style.WordWrap ? TextFormatFlags.WordBreak : TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis) | TextFormatFlags.NoPrefix);
                }
            }
            if ((flags & DrawCellFlags.Border) != 0 && style.Border.Style != BorderStyleEnum.None)
            {
                // The border is always one ControlDark line on the right and bottom, whatever the
                // style's border color, width or direction; C1FlexGrid draws it with those
                // settings.
                g.DrawLine(SystemPens.ControlDark, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
                g.DrawLine(SystemPens.ControlDark, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
            }
        }

        #endregion

        #region Mouse and keys

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // MouseRow and MouseCol name the cell under the mouse before BeforeMouseDown and MouseDown are raised (handlers read them).
            int row, col;
            HitTest(e.Location, out row, out col);
            MouseRow = row;
            MouseCol = col;
            if (BeforeMouseDown != null)
            {
                var before = new BeforeMouseDownEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
                BeforeMouseDown(this, before);
                if (before.Cancel) return;
            }
            base.OnMouseDown(e);
            Focus();
            if (e.Button == MouseButtons.Left && ToggleCheck(row, col)) return;
            if (e.Button == MouseButtons.Left && row >= 0 && row < Rows.Fixed && col >= Cols.Fixed && AllowSorting != AllowSortingEnum.None)
            {
                SortByHeader(col);
                return;
            }
            if (e.Button != MouseButtons.Left || row < Rows.Fixed || col < Cols.Fixed) return;
            if ((ModifierKeys & Keys.Shift) != 0) Select(m_row, m_col, row, col);
            else Select(row, col);
            m_mouseSelecting = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int row, col;
            HitTest(e.Location, out row, out col);
            OnMouseCell(row, col);
            MouseRow = row;
            MouseCol = col;
            if (m_mouseSelecting && row >= Rows.Fixed && col >= Cols.Fixed && (row != m_rowSel || col != m_colSel))
                Select(m_row, m_col, row, col);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_mouseSelecting = false;
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (MouseRow == m_row && MouseCol == m_col) StartEditing(m_row, m_col);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!m_vScroll.Visible) return;
            int max = Math.Max(0, m_vScroll.Maximum - m_vScroll.LargeChange + 1);
            m_vScroll.Value = Math.Max(0, Math.Min(max, m_vScroll.Value - e.Delta / 120 * 3 * Rows.DefaultSize));
            Invalidate();
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            int dr = 0, dc = 0;
            switch (e.KeyCode)
            {
                case Keys.Up: dr = -1; break;
                case Keys.Down: dr = 1; break;
                case Keys.Left: dc = -1; break;
                case Keys.Right: dc = 1; break;
                case Keys.F2: StartEditing(m_row, m_col); return;
                // Only the arrow keys and F2 act here; C1FlexGrid also handles keys such as Page
                // Up, Page Down, Home and End.
                default: return;
            }
            int row = e.Shift ? m_rowSel : m_row, col = e.Shift ? m_colSel : m_col;
            row = Math.Max(Rows.Fixed, Math.Min(Rows.Count - 1, row + dr));
            col = Math.Max(Cols.Fixed, Math.Min(Cols.Count - 1, col + dc));
            if (e.Shift) Select(m_row, m_col, row, col);
            else Select(row, col);
            e.Handled = true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || char.IsControl(e.KeyChar) || m_editor != null) return;
            StartEditing(m_row, m_col);
            if (m_editor != null)
            {
                m_editor.Text = e.KeyChar.ToString();
                if (m_editor is TextBoxBase) ((TextBoxBase)m_editor).SelectionStart = 1;
                e.Handled = true;
            }
        }

        #endregion

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
