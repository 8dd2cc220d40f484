/*
 * Caps the summed shift count from the base rule at the bound given to the constructor, leaving
 * smaller sums unchanged.
 */
using System.Collections.Generic;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Perso.Print
{
    public class AutoShiftColumnCountRuleWithUpperBound : AutoShiftColumnCountRule
    {
        private readonly int m_upperBound;

        public AutoShiftColumnCountRuleWithUpperBound(int upperBound)
        {
            m_upperBound = upperBound;
        }

        public override int GetShiftCount(IEnumerable<IDataDienstplanEintrag> duties)
        {
            var calculatedUpperBound = base.GetShiftCount(duties);
            // E.g. with a bound of 4, a sum of 6 returns 4, while a sum of 2 stays 2.
            if (calculatedUpperBound > m_upperBound)
            {
                return m_upperBound;
            }
            return calculatedUpperBound;
        }
    }
}
