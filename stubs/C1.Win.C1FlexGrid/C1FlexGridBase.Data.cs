// Stand-in for ComponentOne C1FlexGrid: binding to a list of objects (each item gets a row after the
// fixed rows; a column named like a property of the items shows its value and writes edits back, the
// other scrollable columns take their values from GetUnboundValue; the first fixed row shows the column
// captions; with AllowAddNew an empty row at the bottom adds an item to the list), outline nodes and
// subtotals and the settings the project's forms set.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public partial class C1FlexGridBase
    {
        private object m_dataSource;
        private Row m_newRow;

        public event UnboundValueEventHandler GetUnboundValue;

        /// <summary>Whether a grid bound to a list that allows new items shows an empty row at the bottom, where a value entered adds an item.</summary>
        public bool AllowAddNew { get; set; }

        public HighLightEnum HighLight { get; set; }

        public KeyActionEnum KeyActionTab { get; set; }

        public bool ShowCursor { get; set; }

        /// <summary>Whether cells for which GetCellErrorInfo gives a text are marked.</summary>
        public bool ShowErrors { get; set; }

        /// <summary>The styles as the designer stores them (kept as text; the stand-in reads none of it).</summary>
        [Browsable(false)]
        public string StyleInfo { get; set; }

        public ShowButtonsEnum ShowButtons { get; set; }

        public AllowResizingEnum AllowResizing { get; set; }

        public bool AllowDelete { get; set; }

        /// <summary>
        /// A list whose items the rows below the fixed rows show: each row gets its item as DataSource
        /// and the values of the item's properties named like the columns (of the other scrollable
        /// columns from GetUnboundValue); the first fixed row shows the captions. With AllowAddNew and a
        /// list that allows new items (IBindingList.AllowNew) the new row follows the items' rows.
        /// </summary>
        public object DataSource
        {
            get { return m_dataSource; }
            set
            {
                if (m_dataSource is IBindingList && m_dataSource != value) ((IBindingList)m_dataSource).ListChanged -= DataSource_ListChanged;
                if (value is IBindingList && m_dataSource != value) ((IBindingList)value).ListChanged += DataSource_ListChanged;
                m_dataSource = value;
                IList list = value as IList ?? (value as IListSource != null ? ((IListSource)value).GetList() : null);
                // A bound BindingSource's current item, taken before fewer rows move the cursor (and with it the current item).
                int position = value is BindingSource ? ((BindingSource)value).Position : -1;
                FinishEditing(false);
                bool addNew = AllowAddNew && value is IBindingList && ((IBindingList)value).AllowNew;
                Rows.Count = Rows.Fixed + (list == null ? 0 : list.Count) + (addNew ? 1 : 0);
                for (int i = 0; Rows.Fixed + i < Rows.Count; i++)
                {
                    Row row = Rows[Rows.Fixed + i];
                    row.DataSource = list != null && i < list.Count ? list[i] : null;
                    row.Node = null;
                    row.IsSubtotal = false;
                }
                m_newRow = addNew ? Rows[Rows.Count - 1] : null;
                if (m_newRow != null) m_newRow.Cells.Clear();
                for (int col = 0; col < Cols.Count; col++)
                {
                    if (Rows.Fixed > 0 && Cols[col].Caption != null) Rows[0].GetCell(Cols[col], true).Data = Cols[col].Caption;
                    ShowBoundValues(col);
                }
                // The cursor goes to the row of that item (the rows are in the list's order).
                if (position >= 0) Select(Rows.Fixed + position, m_col);
                LayoutChanged();
            }
        }

        /// <summary>Gives the column's cells of the bound rows their items' values; also for a column named after the DataSource was set.</summary>
        internal void ShowBoundValues(int col)
        {
            for (int row = Rows.Fixed; row < Rows.Count; row++) ShowBoundValue(row, col);
        }

        /// <summary>Gives a bound row's cell its item's value (of an unbound scrollable column: GetUnboundValue's).</summary>
        internal void ShowBoundValue(int row, int col)
        {
            if (Rows[row].DataSource == null) return;
            PropertyInfo property = GetBoundProperty(row, col);
            object data = property == null ? null : property.GetValue(Rows[row].DataSource, null);
            if (property == null && col >= Cols.Fixed && GetUnboundValue != null)
            {
                var e = new UnboundValueEventArgs(row, col);
                GetUnboundValue(this, e);
                data = e.Value;
            }
            Rows[row].GetCell(Cols[col], true).Data = data;
        }

        /// <summary>
        /// A value entered in the new row: the bound list adds the new item (a BindingSource through its
        /// AddingNew), the row shows it as the current item and a new empty row follows.
        /// </summary>
        private void AddNewItem()
        {
            Row row = m_newRow;
            row.DataSource = ((IBindingList)m_dataSource).AddNew();
            m_newRow = Rows.Insert(Rows.Count);
            for (int col = 0; col < Cols.Count; col++) ShowBoundValue(row.Index, col);
            MakeCurrent(row.Index);
        }

        /// <summary>A binding list given a new list of its own (a BindingSource's DataSource set) is shown anew.</summary>
        private void DataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.Reset)
                DataSource = m_dataSource;
        }

        /// <summary>The text a cell shows: its value mapped by the column's DataMap, or in the format of the cell's style or column.</summary>
        public string GetDataDisplay(int row, int col)
        {
            object data = GetData(row, col);
            if (data == null || col < 0 || col >= Cols.Count) return Convert.ToString(data);
            Column column = Cols[col];
            if (column.DataMap != null && column.DataMap.Contains(data)) return Convert.ToString(column.DataMap[data]);
            CellStyle style = GetCellStyle(row, col);
            string format = style != null && !string.IsNullOrEmpty(style.Format) ? style.Format : column.Format;
            IFormattable formattable = data as IFormattable;
            return formattable != null && !string.IsNullOrEmpty(format) ? formattable.ToString(format, CultureInfo.CurrentCulture) : Convert.ToString(data);
        }

        /// <summary>Makes the bound row's item the current one of a bound BindingSource (as the grid's currency manager).</summary>
        private void MakeCurrent(int row)
        {
            int dataIndex = m_dataSource is BindingSource ? GetDataIndex(row) : -1;
            if (dataIndex >= 0) ((BindingSource)m_dataSource).Position = dataIndex;
        }

        /// <summary>The index in the DataSource of the cursor row; -1 for an unbound row.</summary>
        public int GetDataIndex()
        {
            return GetDataIndex(Row);
        }

        /// <summary>The index in the DataSource of the row's item; -1 for an unbound row.</summary>
        public int GetDataIndex(int row)
        {
            IList list = m_dataSource as IList ?? (m_dataSource is IListSource ? ((IListSource)m_dataSource).GetList() : null);
            if (list == null || row < 0 || row >= Rows.Count || Rows[row].DataSource == null) return -1;
            return list.IndexOf(Rows[row].DataSource);
        }

        /// <summary>Widens each column to its widest text.</summary>
        public void AutoSizeCols()
        {
            foreach (Column column in Cols)
            {
                int width = 20;
                for (int r = 0; r < Rows.Count; r++)
                {
                    width = Math.Max(width, TextRenderer.MeasureText(GetDisplayText(r, column.Index), Font).Width + 6);
                }
                column.Width = width;
            }
        }

        /// <summary>The text a cell shows (GetDataDisplay below the fixed rows), or the caption in the first fixed row.</summary>
        internal string GetDisplayText(int row, int col)
        {
            object data = GetData(row, col);
            Column column = Cols[col];
            if (data == null)
            {
                return row == 0 && Rows.Fixed > 0 && column.Caption != null ? column.Caption : string.Empty;
            }
            return row >= Rows.Fixed ? GetDataDisplay(row, col) : Convert.ToString(data);
        }

        /// <summary>
        /// The edited text as a value of the column's type, or of the cell's former value's type (with a
        /// DataMap: the key of the entry showing the text); a text that is no such value keeps the former value.
        /// </summary>
        private object ConvertEdited(string text, int row, int col)
        {
            object old = GetData(row, col);
            if (Cols[col].DataMap != null)
            {
                foreach (DictionaryEntry entry in Cols[col].DataMap)
                {
                    if (Convert.ToString(entry.Value) == text) return entry.Key;
                }
                return old;
            }
            Type type = Cols[col].DataType ?? (old == null ? typeof(string) : old.GetType());
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(string) || !(typeof(IConvertible).IsAssignableFrom(type)))
            {
                return text;
            }
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            try
            {
                return type.IsEnum ? Enum.Parse(type, text, true) : Convert.ChangeType(text, type, CultureInfo.CurrentCulture);
            }
            catch (Exception exception) when (exception is FormatException || exception is ArgumentException || exception is OverflowException)
            {
                return old;
            }
        }

        /// <summary>The property of the row's item named like the column, regardless of case (as Windows Forms binding finds it).</summary>
        private PropertyInfo GetBoundProperty(int row, int col)
        {
            object item = row < Rows.Count ? Rows[row].DataSource : null;
            string name = col < Cols.Count ? Cols[col].Name : null;
            return item == null || string.IsNullOrEmpty(name) ? null : item.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.IgnoreCase);
        }

        private void WriteToDataSource(int row, int col, object data)
        {
            PropertyInfo property = GetBoundProperty(row, col);
            if (property == null || !property.CanWrite) return;
            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            property.SetValue(Rows[row].DataSource, data == null || type.IsInstanceOfType(data) ? data : Convert.ChangeType(data, type), null);
        }
    }
}
