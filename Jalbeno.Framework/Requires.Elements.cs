using System;
using System.Collections;
using System.Linq;

namespace Jalbeno.Framework
{
    public static partial class Requires
    {
        /// <summary>Throws when the sequence or one of its elements is null.</summary>
        public static void NotNullOrNullElements(IEnumerable values, string parameterName)
        {
            NotNull(values, parameterName);
            if (values.Cast<object>().Any(v => v == null))
                throw new ArgumentException("The sequence holds null.", parameterName);
        }
    }
}
