using System;
using System.Collections.Generic;

namespace Jalbeno.Framework.Extensions
{
    /// <summary>Helpers on enum values.</summary>
    public static class EnumExtensions
    {
        /// <summary>The number of the value.</summary>
        public static int GetVal(this Enum value)
        {
            return Convert.ToInt32(value);
        }

        /// <summary>The value with all the flags set (joined by or).</summary>
        public static long SetFlaggs(Enum value, IEnumerable<Enum> flags)
        {
            long result = Convert.ToInt64(value);
            foreach (Enum flag in flags)
                result |= Convert.ToInt64(flag);
            return result;
        }
    }
}
