/*
 * Shows one column of a Matrixplan by its index and hands every call on to the plan. Only the
 * plan's assembly can create it, and it keeps no data of its own, so it always reflects the plan's
 * current keys and values.
 */
using System.Collections;
using System.Collections.Generic;

namespace Jalbeno.Framework.Matrix
{
    /// <summary>One column of a plan: its key and its values, one per row.</summary>
    public class MatrixplanColumn<TRow, TCol, T> : IEnumerable<T>
    {
        private readonly Matrixplan<TRow, TCol, T> m_plan;

        internal MatrixplanColumn(Matrixplan<TRow, TCol, T> plan, int columnIndex)
        {
            m_plan = plan;
            ColumnIndex = columnIndex;
        }

        public int ColumnIndex { get; private set; }

        /// <summary>
        /// The key is looked up from the plan on every call, not stored.
        /// </summary>
        public TCol ColumnKey
        {
            get { return m_plan.GetColumnKeyByIndex(ColumnIndex); }
        }

        public IList<TRow> RowKeys
        {
            get { return m_plan.RowKeys; }
        }

        public int NumRows
        {
            get { return m_plan.NumRows; }
        }

        /// <summary>
        /// Resolves ColumnKey first, then asks the plan by row and column key.
        /// </summary>
        public T GetData(TRow row)
        {
            return m_plan.GetData(row, ColumnKey);
        }

        /// <summary>
        /// Uses indices only, without any key lookup.
        /// </summary>
        public T GetDataByIndex(int rowIndex)
        {
            return m_plan.GetDataByIndex(rowIndex, ColumnIndex);
        }

        public T[] GetRawData()
        {
            return m_plan.GetColumnDataByIndex(ColumnIndex);
        }

        /// <summary>
        /// Enumeration goes over the array that GetRawData returns for this column index.
        /// </summary>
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
