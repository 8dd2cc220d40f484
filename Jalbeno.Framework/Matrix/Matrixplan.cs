using System.Collections.Generic;
using System.Linq;
using Jalbeno.Framework.C5;

namespace Jalbeno.Framework.Matrix
{
    /// <summary>
    /// A table of values by row key and column key (in the order the keys were given). Derived
    /// plans may give their column keys by rule instead of a list (colkeys null), overriding
    /// ColumnKeys, ContainsColumn and GetColumnKeyByIndex.
    /// </summary>
    public partial class Matrixplan<TRow, TCol, T> : IMatrixplan<TRow, TCol, T>
    {
        protected HashedArrayList<TRow> rowkeys;
        protected HashedArrayList<TCol> colkeys;
        protected Matrix<T> data;

        protected Matrixplan()
        {
        }

        public Matrixplan(IEnumerable<TRow> rowKeys, IEnumerable<TCol> columnKeys)
        {
            rowkeys = new HashedArrayList<TRow>();
            rowkeys.AddAll(rowKeys);
            colkeys = new HashedArrayList<TCol>();
            colkeys.AddAll(columnKeys);
            data = new Matrix<T>(rowkeys.Count, colkeys.Count);
        }

        public IList<TRow> RowKeys
        {
            get { return rowkeys; }
        }

        public virtual ICollection<TCol> ColumnKeys
        {
            get { return colkeys; }
        }

        public int NumRows
        {
            get { return data.NumRows; }
        }

        public int NumColumns
        {
            get { return data.NumColumns; }
        }

        public bool ContainsRow(TRow row, out int rowIndex)
        {
            rowIndex = rowkeys.IndexOf(row);
            return rowIndex >= 0;
        }

        public bool ContainsRow(TRow row)
        {
            return rowkeys.Contains(row);
        }

        public virtual bool ContainsColumn(TCol column, out int columnIndex)
        {
            columnIndex = colkeys.IndexOf(column);
            return columnIndex >= 0;
        }

        public virtual bool ContainsColumn(TCol column)
        {
            return colkeys.Contains(column);
        }

        public TRow GetRowKeyByIndex(int rowIndex)
        {
            return rowkeys[rowIndex];
        }

        public virtual TCol GetColumnKeyByIndex(int columnIndex)
        {
            return colkeys[columnIndex];
        }

        /// <summary>The value at the keys (the default when none was set or a key is unknown).</summary>
        public T GetData(TRow row, TCol column)
        {
            T value;
            TryGetData(row, column, out value);
            return value;
        }

        public bool TryGetData(TRow row, TCol column, out T value)
        {
            int rowIndex, columnIndex;
            if (ContainsRow(row, out rowIndex) && ContainsColumn(column, out columnIndex))
            {
                value = data[rowIndex, columnIndex];
                return true;
            }
            value = default(T);
            return false;
        }

        /// <summary>Sets the value where both keys are in the plan (a value of another key is left out, e.g. a sum loaded with the chosen ones).</summary>
        public void SetData(TRow row, TCol column, T value)
        {
            TrySetData(row, column, value);
        }

        public bool TrySetData(TRow row, TCol column, T value)
        {
            int rowIndex, columnIndex;
            if (!ContainsRow(row, out rowIndex) || !ContainsColumn(column, out columnIndex))
                return false;
            data[rowIndex, columnIndex] = value;
            return true;
        }

        public bool DeleteData(TRow row, TCol column)
        {
            return TrySetData(row, column, default(T));
        }

        /// <summary>The value of the row and column; set where both keys are in the plan.</summary>
        public T this[TRow row, TCol column]
        {
            get { return GetData(row, column); }
            set { SetData(row, column, value); }
        }

        /// <summary>Sets all values back to their default.</summary>
        public void DeleteData()
        {
            for (int r = 0; r < NumRows; r++)
                for (int c = 0; c < NumColumns; c++)
                    data[r, c] = default(T);
        }

        /// <summary>Sets all values back to their default.</summary>
        public void Clear()
        {
            DeleteData();
        }

        public bool DeleteColumnData(TCol column)
        {
            int columnIndex;
            if (!ContainsColumn(column, out columnIndex))
                return false;
            for (int i = 0; i < NumRows; i++)
                data[i, columnIndex] = default(T);
            return true;
        }

        public bool TryGetDataByIndex(int rowIndex, int columnIndex, out T value)
        {
            if (rowIndex < 0 || rowIndex >= NumRows || columnIndex < 0 || columnIndex >= NumColumns)
            {
                value = default(T);
                return false;
            }
            value = data[rowIndex, columnIndex];
            return true;
        }

        public bool DeleteRowData(TRow row)
        {
            int rowIndex;
            if (!ContainsRow(row, out rowIndex))
                return false;
            for (int i = 0; i < NumColumns; i++)
                data[rowIndex, i] = default(T);
            return true;
        }

        public T GetDataByIndex(int rowIndex, int columnIndex)
        {
            return data[rowIndex, columnIndex];
        }

        public void SetDataByIndex(int rowIndex, int columnIndex, T value)
        {
            data[rowIndex, columnIndex] = value;
        }

        /// <summary>The values of a row, one per column (default where none is set).</summary>
        public T[] GetRowData(TRow row)
        {
            int rowIndex;
            return ContainsRow(row, out rowIndex) ? GetRowDataByIndex(rowIndex) : new T[NumColumns];
        }

        public T[] GetColumnData(TCol column)
        {
            int columnIndex;
            return ContainsColumn(column, out columnIndex) ? GetColumnDataByIndex(columnIndex) : new T[NumRows];
        }

        internal T[] GetRowDataByIndex(int rowIndex)
        {
            T[] result = new T[NumColumns];
            for (int i = 0; i < result.Length; i++)
                result[i] = data[rowIndex, i];
            return result;
        }

        internal T[] GetColumnDataByIndex(int columnIndex)
        {
            T[] result = new T[NumRows];
            for (int i = 0; i < result.Length; i++)
                result[i] = data[i, columnIndex];
            return result;
        }

        /// <summary>The row of the key (values one per column); null when the key is not in the plan.</summary>
        public MatrixplanRow<TRow, TCol, T> GetRow(TRow row)
        {
            int rowIndex;
            return ContainsRow(row, out rowIndex) ? GetRowByIndex(rowIndex) : null;
        }

        public MatrixplanRow<TRow, TCol, T> GetRowByIndex(int rowIndex)
        {
            return new MatrixplanRow<TRow, TCol, T>(this, rowIndex);
        }

        /// <summary>The column of the key (values one per row); null when the key is not in the plan.</summary>
        public MatrixplanColumn<TRow, TCol, T> GetColumn(TCol column)
        {
            int columnIndex;
            return ContainsColumn(column, out columnIndex) ? GetColumnByIndex(columnIndex) : null;
        }

        public MatrixplanColumn<TRow, TCol, T> GetColumnByIndex(int columnIndex)
        {
            return new MatrixplanColumn<TRow, TCol, T>(this, columnIndex);
        }
    }
}
