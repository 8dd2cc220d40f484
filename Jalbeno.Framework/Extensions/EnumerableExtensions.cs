using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.Framework.Extensions
{
    /// <summary>Helpers on sequences.</summary>
    public static class EnumerableExtensions
    {
        /// <summary>The items' texts joined with the separator.</summary>
        public static string JoinToString<T>(this IEnumerable<T> items, string separator, Func<T, string> toText)
        {
            return string.Join(separator, items.Select(toText));
        }
    }
}
