using System;

namespace Jalbeno.Framework.Extensions
{
    /// <summary>Extension methods on strings.</summary>
    public static partial class StringExtensions
    {
        /// <summary>Compares ignoring case (ordinal); two nulls are equal.</summary>
        public static bool EqualsIC(this string value, string other)
        {
            return string.Equals(value, other, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Appends the text after a space; an empty start gives the text alone.</summary>
        public static string AddWithSpace(this string value, string text)
        {
            if (string.IsNullOrEmpty(value))
                return text;
            if (string.IsNullOrEmpty(text))
                return value;
            return value + " " + text;
        }
    }
}
