using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.Framework.Matrix
{
    /// <summary>A table of values by row key and column key (in the order the keys were given).</summary>
    public partial class Matrixplan<TRow, TCol, T>
    {
        private readonly Dictionary<TRow, Dictionary<TCol, T>> m_data = new Dictionary<TRow, Dictionary<TCol, T>>();

        public Matrixplan(IEnumerable<TRow> rowKeys, IEnumerable<TCol> columnKeys)
        {
            RowKeys = rowKeys.ToList();
            ColumnKeys = columnKeys.ToList();
        }

        public IList<TRow> RowKeys { get; private set; }
        public IList<TCol> ColumnKeys { get; private set; }

        public int NumRows
        {
            get { return RowKeys.Count; }
        }

        public int NumColumns
        {
            get { return ColumnKeys.Count; }
        }

        /// <summary>The value at the keys (the default when none was set).</summary>
        public T GetData(TRow row, TCol column)
        {
            Dictionary<TCol, T> values;
            T value;
            return m_data.TryGetValue(row, out values) && values.TryGetValue(column, out value) ? value : default(T);
        }

        public void SetData(TRow row, TCol column, T value)
        {
            Dictionary<TCol, T> values;
            if (!m_data.TryGetValue(row, out values))
                m_data[row] = values = new Dictionary<TCol, T>();
            values[column] = value;
        }

        public T GetDataByIndex(int rowIndex, int columnIndex)
        {
            return GetData(RowKeys[rowIndex], ColumnKeys[columnIndex]);
        }

        public TCol GetColumnKeyByIndex(int columnIndex)
        {
            return ColumnKeys[columnIndex];
        }

        /// <summary>The values of a row, one per column.</summary>
        public IEnumerable<T> GetRow(TRow row)
        {
            return ColumnKeys.Select(c => GetData(row, c));
        }

        /// <summary>The values of a column, one per row.</summary>
        public IEnumerable<T> GetColumn(TCol column)
        {
            return RowKeys.Select(r => GetData(r, column));
        }
    }
}
