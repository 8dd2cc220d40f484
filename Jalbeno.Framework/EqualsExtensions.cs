using System;
using System.Linq;

namespace Jalbeno
{
    /// <summary>Tests whether a value is one of several.</summary>
    public static class EqualsExtensions
    {
        public static bool EqualsAny<T>(this T value, params T[] values)
        {
            return values.Contains(value);
        }

        public static bool EqualsAny<T>(this T value, System.Collections.Generic.IEnumerable<T> values)
        {
            return values.Contains(value);
        }

        /// <summary>Whether the value is set and one of the values.</summary>
        public static bool EqualsAny<T>(this T? value, System.Collections.Generic.IEnumerable<T> values) where T : struct
        {
            return value.HasValue && values.Contains(value.Value);
        }

        /// <summary>Whether the text equals one of the texts, ignoring case.</summary>
        public static bool EqualsAnyIC(this string value, params string[] values)
        {
            return values.Any(v => string.Equals(value, v, StringComparison.OrdinalIgnoreCase));
        }
    }
}
