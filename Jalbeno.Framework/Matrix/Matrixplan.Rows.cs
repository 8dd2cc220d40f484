using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.Framework.Matrix
{
    public partial class Matrixplan<TRow, TCol, T>
    {
        /// <summary>The rows with their values, in the order of the row keys.</summary>
        public IEnumerable<MatrixplanRow<TRow, TCol, T>> Rows
        {
            get { return Enumerable.Range(0, NumRows).Select(GetRowByIndex); }
        }
    }
}
