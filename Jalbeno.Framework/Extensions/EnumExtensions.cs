using System;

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
    }
}
