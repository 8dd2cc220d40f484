namespace Jalbeno.Framework.Matrix
{
    /// <summary>A row of a Matrixplan: its key and its values by column index.</summary>
    public class MatrixplanRow<TRow, TCol, T>
    {
        private readonly Matrixplan<TRow, TCol, T> m_plan;

        public MatrixplanRow(Matrixplan<TRow, TCol, T> plan, TRow rowKey)
        {
            m_plan = plan;
            RowKey = rowKey;
        }

        public TRow RowKey { get; private set; }

        public int NumColumns
        {
            get { return m_plan.NumColumns; }
        }

        public T GetDataByIndex(int columnIndex)
        {
            return m_plan.GetData(RowKey, m_plan.GetColumnKeyByIndex(columnIndex));
        }
    }
}
