using System.Collections.Generic;

namespace Jalbeno.Framework.Extensions
{
    /// <summary>Helpers on collections.</summary>
    public static class CollectionExtensions
    {
        /// <summary>Adds the items to the collection.</summary>
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
                collection.Add(item);
        }
    }
}
