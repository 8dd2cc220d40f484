/*
 * Counts shift columns as the sum of GetNumberOfShifts over every non-null duty, so an empty
 * sequence yields zero.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Perso.Print
{
    public class AutoShiftColumnCountRule : IShiftColumnCountRule
    {
        public virtual int GetShiftCount(IEnumerable<IDataDienstplanEintrag> duties)
        {
            // A null sequence makes Where throw.
            return duties.Where(d => d != null).Sum(d => d.GetNumberOfShifts());
        }
    }
}
