using System;

namespace Jalbeno.Framework
{
    /// <summary>Checks of what the program itself takes for granted; a failing one is a fault of the program.</summary>
    public static class Assumes
    {
        public static void IsTrue(bool condition)
        {
            if (!condition)
                throw new InvalidOperationException("An assumption of the program does not hold.");
        }

        public static void NotNull(object value)
        {
            if (value == null)
                throw new InvalidOperationException("An assumption of the program does not hold: a value is missing.");
        }
    }
}
