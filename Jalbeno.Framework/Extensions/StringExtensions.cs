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
    }
}
