/*
 * Finds the genre's branch in the cached branch list by matching its Value to SparteID; the result
 * is null when none matches.
 */
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataTyp
    {
        /// <summary>The branch (Sparte) the genre belongs to.</summary>
        public ts_DataSparte MainGenre
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataSparte_C>(ts_BasicData.DataSparte).FirstOrDefault(s => s.Value == SparteID); }
        }
    }
}
