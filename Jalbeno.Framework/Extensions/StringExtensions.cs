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

        /// <summary>Appends the text on a new line; an empty start or text gives the other alone.</summary>
        public static string AddLine(this string value, string text)
        {
            if (string.IsNullOrEmpty(value))
                return text;
            if (string.IsNullOrEmpty(text))
                return value;
            return value + Environment.NewLine + text;
        }

        /// <summary>The text followed by the value in brackets, e.g. "Main stage (3)".</summary>
        public static string AddWithBrackets(this string text, string value)
        {
            return text + " (" + value + ")";
        }
    }
}
