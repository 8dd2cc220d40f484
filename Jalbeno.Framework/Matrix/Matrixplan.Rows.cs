using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.Framework.Matrix
{
    public partial class Matrixplan<TRow, TCol, T>
    {
        /// <summary>The rows with their values, in the order of the row keys.</summary>
        public IEnumerable<MatrixplanRow<TRow, TCol, T>> Rows
        {
            get { return RowKeys.Select(r => new MatrixplanRow<TRow, TCol, T>(this, r)); }
        }

        /// <summary>The value at the keys (the default when none was set).</summary>
        public T this[TRow row, TCol column]
        {
            get { return GetData(row, column); }
            set { SetData(row, column, value); }
        }

        /// <summary>Sets the value when both keys belong to the table; false when one does not.</summary>
        public bool TrySetData(TRow row, TCol column, T value)
        {
            if (!RowKeys.Contains(row) || !ColumnKeys.Contains(column))
                return false;
            SetData(row, column, value);
            return true;
        }

        /// <summary>Clears the value at the keys.</summary>
        public void DeleteData(TRow row, TCol column)
        {
            Dictionary<TCol, T> values;
            if (m_data.TryGetValue(row, out values))
                values.Remove(column);
        }

        /// <summary>The values of a column, one per row.</summary>
        public IEnumerable<T> GetColumnData(TCol column)
        {
            return GetColumn(column);
        }
    }
}
