/*
 * Implements the shift column count rule by always reporting zero shift columns, whatever duties
 * are passed.
 */
using System.Collections.Generic;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Perso.Print
{
	public class AlwaysZeroShiftColumnCountRule : IShiftColumnCountRule
    {
        public int GetShiftCount(IEnumerable<IDataDienstplanEintrag> duties)
        {
            return 0;
        }
    }
}
