/*
 * Raises the summed shift count from the base rule to at least the bound given to the constructor.
 */
using System.Collections.Generic;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Perso.Print
{

    public class AutoShiftColumnCountRuleWithLowerBound : AutoShiftColumnCountRule
    {
        private readonly int m_lowerBound;

        public AutoShiftColumnCountRuleWithLowerBound(int lowerBound)
	    {
            m_lowerBound = lowerBound;
	    }

        public override int GetShiftCount(IEnumerable<IDataDienstplanEintrag> duties)
        {
            var calculatedUpperBound =base.GetShiftCount(duties);
            // E.g. with a bound of 3, a sum of 1 returns 3 and a sum of 5 returns 5.
            if (calculatedUpperBound<m_lowerBound)
                return m_lowerBound;
            return calculatedUpperBound;
        }
    }
}
