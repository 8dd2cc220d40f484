/*
 * Picks a shift column count rule from a lower and an upper bound, where -1 marks a bound as unset
 * and a lower bound of 0 also counts as unset. Bound pairs that match no case give null.
 */
using Jalbeno.Framework.Annotations;

namespace Jalbeno.Perso.Print
{
  public static class ShiftColumnCountRules
  {
    [CanBeNull]
    public static IShiftColumnCountRule GetRule(int minBound, int maxBound)
    {
      if ((minBound == -1 && maxBound == -1)
        || (minBound == 0 && maxBound == -1))
      {
        return new AutoShiftColumnCountRule();
      }

      if ((minBound == -1 || minBound == 0) && maxBound > 0)
      {
        return new AutoShiftColumnCountRuleWithUpperBound(maxBound);
      }

      if (minBound > 0 && maxBound == -1)
      {
        return new AutoShiftColumnCountRuleWithLowerBound(minBound);
      }

      if (minBound > 0 && maxBound > 0 && minBound <= maxBound)
      {
        return new AutoShiftColumnCountRuleWithLowerAndUpperBound(minBound, maxBound);
      }

      // Only reached when no earlier case matched, so (5, 0) and (-1, 0) land here, while (5, 3)
      // or (-2, 4) fall through to null.
      if (maxBound == 0)
      {
        return new AlwaysZeroShiftColumnCountRule();
      }

      return null;
    }

  }
}
