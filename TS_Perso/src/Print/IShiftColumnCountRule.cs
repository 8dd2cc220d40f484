/*
 * Rule that computes a shift column count from a sequence of duty roster entries.
 */
using System.Collections.Generic;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Perso.Print
{
    public interface IShiftColumnCountRule
    {
        int GetShiftCount(IEnumerable<IDataDienstplanEintrag> duties);
    }
}
