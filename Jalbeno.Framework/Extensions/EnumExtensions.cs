using System;

namespace Jalbeno.Framework.Extensions
{
    /// <summary>Helpers on enum values.</summary>
    public static class EnumExtensions
    {
        /// <summary>The name of the value.</summary>
        public static string ConvertToString(this Enum value)
        {
            return value.ToString();
        }

        /// <summary>The flags value with the flag set.</summary>
        public static Enum SetFlagg(this Enum value, Enum flag)
        {
            return (Enum)Enum.ToObject(value.GetType(), Convert.ToInt64(value) | Convert.ToInt64(flag));
        }
    }
}
