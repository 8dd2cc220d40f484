using System;

namespace Jalbeno.Framework.Tools
{
    /// <summary>How a value is rounded to a whole number.</summary>
    public enum RoundingRules
    {
        /// <summary>To the nearest whole number, halves away from zero (2.5 gives 3).</summary>
        RoundOff = 0,
        /// <summary>To the next whole number up (2.1 gives 3).</summary>
        RoundUp = 1,
        /// <summary>To the next whole number down (2.9 gives 2).</summary>
        RoundDown = 2
    }

    /// <summary>Rounds values to whole numbers by a rule.</summary>
    public static class Rounding
    {
        public static double RoundVal(double value, RoundingRules rule)
        {
            // A tiny tolerance keeps sums like 0.1 * 3 * 10 = 3.0000000000000004 from rounding up to 4.
            const double epsilon = 1e-9;
            switch (rule)
            {
                case RoundingRules.RoundUp:
                    return Math.Ceiling(value - epsilon);
                case RoundingRules.RoundDown:
                    return Math.Floor(value + epsilon);
                default:
                    return Math.Round(value, MidpointRounding.AwayFromZero);
            }
        }
    }
}
