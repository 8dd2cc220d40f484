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

        /// <summary>The flags value with the flag set.</summary>
        public static Enum SetFlagg(this Enum value, Enum flag)
        {
            return (Enum)Enum.ToObject(value.GetType(), Convert.ToInt64(value) | Convert.ToInt64(flag));
        }
    }
}
