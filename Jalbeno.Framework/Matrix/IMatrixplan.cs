using System.Collections.Generic;

namespace Jalbeno.Framework.Matrix
{
    /// <summary>A table of values by row key and column key.</summary>
    public interface IMatrixplan<TRow, TCol, T>
    {
        IList<TRow> RowKeys { get; }

        ICollection<TCol> ColumnKeys { get; }

        int NumRows { get; }

        int NumColumns { get; }

        T GetData(TRow row, TCol column);

        void SetData(TRow row, TCol column, T value);
    }
}
