using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.Framework.Extensions.HierarchyLINQ
{
    /// <summary>Makes trees of items that name their parents.</summary>
    public static class HierarchyExtensions
    {
        /// <summary>
        /// The items as trees: the roots are the items whose parent key is null or names no item;
        /// each node's children are the items naming it, in the order of the sequence.
        /// </summary>
        public static IEnumerable<HierarchyNode<T>> AsHierarchy<T, TKey>(this IEnumerable<T> items, Func<T, TKey> keySelector, Func<T, TKey> parentKeySelector)
        {
            List<T> list = items.ToList();
            var keys = new HashSet<TKey>(list.Select(keySelector));
            return list.Where(i => parentKeySelector(i) == null || !keys.Contains(parentKeySelector(i)))
                       .Select(i => Build(list, i, null, 0, keySelector, parentKeySelector)).ToList();
        }

        private static HierarchyNode<T> Build<T, TKey>(List<T> items, T item, HierarchyNode<T> parent, int depth, Func<T, TKey> keySelector, Func<T, TKey> parentKeySelector)
        {
            var node = new HierarchyNode<T>(item, parent, depth);
            TKey key = keySelector(item);
            foreach (T child in items.Where(i => parentKeySelector(i) != null && Equals(parentKeySelector(i), key) && !ReferenceEquals(i, item)))
                node.ChildNodes.Add(Build(items, child, node, depth + 1, keySelector, parentKeySelector));
            return node;
        }
    }
}
