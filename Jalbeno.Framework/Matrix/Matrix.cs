/*
 * Stores a grid of a fixed size in a two-dimensional array, indexed from zero by row and column.
 */
namespace Jalbeno.Framework.Matrix
{
    /// <summary>A fixed table of cells by row and column index.</summary>
    public class Matrix<T>
    {
        private readonly T[,] m_cells;

        public Matrix(int rows, int columns)
        {
            // Every cell starts as default(T); a negative size throws.
            m_cells = new T[rows, columns];
        }

        public int NumRows
        {
            get { return m_cells.GetLength(0); }
        }

        public int NumColumns
        {
            get { return m_cells.GetLength(1); }
        }

        /// <summary>
        /// Indices run from 0 to NumRows - 1 and 0 to NumColumns - 1; any other index throws
        /// IndexOutOfRangeException.
        /// </summary>
        public T this[int row, int column]
        {
            get { return m_cells[row, column]; }
            set { m_cells[row, column] = value; }
        }
    }
}
