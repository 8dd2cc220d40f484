/*
 * Clamps the summed shift count from the base rule into the range set by the constructor's lower
 * and upper bounds.
 */
using System.Collections.Generic;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Perso.Print
{
    public class AutoShiftColumnCountRuleWithLowerAndUpperBound : AutoShiftColumnCountRule
    {
        private readonly int m_lowerBound;
        private readonly int m_upperBound;

        public AutoShiftColumnCountRuleWithLowerAndUpperBound(int lowerBound, int upperBound)
        {
            m_lowerBound = lowerBound;
            m_upperBound = upperBound;
        }

        public override int GetShiftCount(IEnumerable<IDataDienstplanEintrag> duties)
        {
            var calculatedUpperBound = base.GetShiftCount(duties);
            // The lower bound is checked first, so it wins if it exceeds the upper bound; e.g.
            // bounds 5 and 3 with a sum of 2 give 5, while a sum of 4 gives 3.
            if (calculatedUpperBound < m_lowerBound)
                return m_lowerBound;
            else if (calculatedUpperBound > m_upperBound)
            {
                return m_upperBound;
            }
            return calculatedUpperBound;
        }
    }
}
