using System;

namespace Jalbeno.Framework.Extensions
{
    /// <summary>Helpers on strings.</summary>
    public static class StringExtensions
    {
        /// <summary>Equal ignoring case.</summary>
        public static bool EqualsIC(this string value, string other)
        {
            return string.Equals(value, other, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The first length characters (the whole string if shorter).</summary>
        public static string Left(this string value, int length)
        {
            return value.Length <= length ? value : value.Substring(0, length);
        }

        /// <summary>The value appended with the separator (just the value when the string is empty).</summary>
        public static string Add(this string text, string value, string separator)
        {
            return string.IsNullOrEmpty(text) ? value : text + separator + value;
        }

        /// <summary>The last length characters (the whole string if shorter).</summary>
        public static string Right(this string value, int length)
        {
            return value.Length <= length ? value : value.Substring(value.Length - length);
        }
    }
}
