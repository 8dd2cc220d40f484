using System;

namespace Jalbeno.Framework
{
    /// <summary>What the code takes as given; a broken assumption is a fault of the program.</summary>
    public static class Assumes
    {
        public static void NotNull(object value)
        {
            if (value == null)
                throw new InvalidOperationException("A value assumed to be given is missing.");
        }
    }
}
