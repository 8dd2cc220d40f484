using System.Collections;
using System.Collections.Generic;

namespace Jalbeno.Framework.Matrix
{
    /// <summary>One row of a plan: its key and its values, one per column.</summary>
    public class MatrixplanRow<TRow, TCol, T> : IEnumerable<T>
    {
        private readonly Matrixplan<TRow, TCol, T> m_plan;

        internal MatrixplanRow(Matrixplan<TRow, TCol, T> plan, int rowIndex)
        {
            m_plan = plan;
            RowIndex = rowIndex;
        }

        public int RowIndex { get; private set; }

        public TRow RowKey
        {
            get { return m_plan.GetRowKeyByIndex(RowIndex); }
        }

        public ICollection<TCol> ColumnKeys
        {
            get { return m_plan.ColumnKeys; }
        }

        public int NumColumns
        {
            get { return m_plan.NumColumns; }
        }

        /// <summary>The index of the column key; -1 when it is not in the plan.</summary>
        public int GetColumnIndex(TCol column)
        {
            int index;
            return m_plan.ContainsColumn(column, out index) ? index : -1;
        }

        public T GetData(TCol column)
        {
            return m_plan.GetData(RowKey, column);
        }

        public T GetDataByIndex(int columnIndex)
        {
            return m_plan.GetDataByIndex(RowIndex, columnIndex);
        }

        public T[] GetRawData()
        {
            return m_plan.GetRowDataByIndex(RowIndex);
        }

        /// <summary>The values from one column index to another (both included), clipped to the row.</summary>
        public T[] GetRawDataRange(int fromIndex, int toIndex)
        {
            List<T> result = new List<T>();
            for (int i = fromIndex < 0 ? 0 : fromIndex; i <= toIndex && i < NumColumns; i++)
                result.Add(GetDataByIndex(i));
            return result.ToArray();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return ((IEnumerable<T>)GetRawData()).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
