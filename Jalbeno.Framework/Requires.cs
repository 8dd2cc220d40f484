/*
 * Checks arguments and throws ArgumentNullException for null, naming the parameter; strings also
 * fail on being empty.
 */
using System;

namespace Jalbeno.Framework
{
    /// <summary>Argument checks.</summary>
    public static partial class Requires
    {
        public static void NotNull(object value, string parameterName)
        {
            if (value == null)
                throw new ArgumentNullException(parameterName);
        }

        public static void NotNullOrEmpty(string value, string parameterName)
        {
            if (value == null)
                throw new ArgumentNullException(parameterName);
            // An empty string throws ArgumentException rather than ArgumentNullException, so
            // callers can tell the two cases apart.
            if (value.Length == 0)
                throw new ArgumentException("Value must not be empty.", parameterName);
        }
    }
}
