// Stand-in for ComponentOne C1FlexGrid: binding to a list of objects. Each item gets a row after the
// fixed rows; a column named like a property of the items shows its value and writes edits back,
// the other scrollable columns take their values from GetUnboundValue; the first fixed row shows the
// column captions.
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public partial class C1FlexGrid
    {
        private IList m_dataSource;

        public event UnboundValueEventHandler GetUnboundValue;

        public bool AllowAddNew { get; set; }
        public bool AllowDelete { get; set; }
        public bool ShowCursor { get; set; }

        public object DataSource
        {
            get { return m_dataSource; }
            set
            {
                m_dataSource = value as IList;
                Rows.Count = Rows.Fixed + (m_dataSource == null ? 0 : m_dataSource.Count);
                for (int row = Rows.Fixed; row < Rows.Count; row++)
                    Rows[row].DataSource = m_dataSource[row - Rows.Fixed];
                for (int col = 0; col < Cols.Count; col++)
                {
                    if (Rows.Fixed > 0 && Cols[col].Caption != null) Rows[0].GetCell(Cols[col], true).Data = Cols[col].Caption;
                    for (int row = Rows.Fixed; row < Rows.Count; row++)
                    {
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
                }
                Invalidate();
            }
        }

        /// <summary>The text a cell shows.</summary>
        public string GetDataDisplay(int row, int col)
        {
            object data = GetData(row, col);
            if (data == null || col < 0 || col >= Cols.Count) return Convert.ToString(data);
            Column column = Cols[col];
            if (column.DataMap != null && column.DataMap.Contains(data)) return Convert.ToString(column.DataMap[data]);
            CellStyle style = GetCellStyle(row, col);
            string format = style != null && !string.IsNullOrEmpty(style.Format) ? style.Format : column.Format;
            IFormattable formattable = data as IFormattable;
            return formattable != null && !string.IsNullOrEmpty(format) ? formattable.ToString(format, null) : Convert.ToString(data);
        }

        /// <summary>The index in the DataSource of the cursor row; -1 for an unbound row.</summary>
        public int GetDataIndex()
        {
            return GetDataIndex(Row);
        }

        /// <summary>The index in the DataSource of the row's item; -1 for an unbound row.</summary>
        public int GetDataIndex(int row)
        {
            if (m_dataSource == null || row < 0 || row >= Rows.Count || Rows[row].DataSource == null) return -1;
            return m_dataSource.IndexOf(Rows[row].DataSource);
        }

        /// <summary>Widens or narrows each column to its longest text.</summary>
        public void AutoSizeCols()
        {
            foreach (Column column in Cols)
            {
                int width = 20;
                for (int row = 0; row < Rows.Count; row++)
                    width = Math.Max(width, TextRenderer.MeasureText(GetDataDisplay(row, column.Index), Font).Width + 6);
                column.Width = width;
            }
        }

        private PropertyInfo GetBoundProperty(int row, int col)
        {
            object item = row < Rows.Count ? Rows[row].DataSource : null;
            string name = col < Cols.Count ? Cols[col].Name : null;
            return item == null || string.IsNullOrEmpty(name) ? null : item.GetType().GetProperty(name);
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
