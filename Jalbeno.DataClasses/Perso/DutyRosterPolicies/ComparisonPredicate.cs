using System;

namespace Jalbeno.DataClasses.Perso.DutyRosterPolicies
{
    /// <summary>How a value of a duty roster rule is compared with the rule's value; stored by number in the rule configurations.</summary>
    public enum ComparisonPredicate
    {
        Equal = 0,
        NotEqual = 1,
        Less = 2,
        LessOrEqual = 3,
        Greater = 4,
        GreaterOrEqual = 5
    }

    public static class ComparisonPredicateExtensions
    {
        /// <summary>Whether "value predicate comparisonValue" holds (equality within 1e-9).</summary>
        public static bool Evaluate(this ComparisonPredicate predicate, double value, double comparisonValue)
        {
            const double epsilon = 1e-9;
            switch (predicate)
            {
                case ComparisonPredicate.Equal:
                    return Math.Abs(value - comparisonValue) < epsilon;
                case ComparisonPredicate.NotEqual:
                    return Math.Abs(value - comparisonValue) >= epsilon;
                case ComparisonPredicate.Less:
                    return value < comparisonValue - epsilon;
                case ComparisonPredicate.LessOrEqual:
                    return value <= comparisonValue + epsilon;
                case ComparisonPredicate.Greater:
                    return value > comparisonValue + epsilon;
                case ComparisonPredicate.GreaterOrEqual:
                    return value >= comparisonValue - epsilon;
                default:
                    throw new ArgumentOutOfRangeException("predicate");
            }
        }
    }
}
