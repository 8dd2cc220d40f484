using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.Framework.Extensions
{
    /// <summary>Helpers on sequences.</summary>
    public static class EnumerableExtensions
    {
        /// <summary>The items' texts joined with the separator.</summary>
        /// <summary>The texts (ToString) of the items joined by the separator.</summary>
        public static string JoinToString<T>(this IEnumerable<T> items, string separator)
        {
            return JoinToString(items, separator, item => Convert.ToString(item));
        }

        public static string JoinToString<T>(this IEnumerable<T> items, string separator, Func<T, string> toText)
        {
            return string.Join(separator, items.Select(toText));
        }

        /// <summary>The items' texts joined with the separator, leaving out repeated and (or) empty texts as the options say.</summary>
        public static string JoinToString<T>(this IEnumerable<T> items, string separator, Func<T, string> toText, JoinToStringOptions options)
        {
            IEnumerable<string> texts = items.Select(toText);
            if ((options & JoinToStringOptions.IgnoreNullValues) != 0)
                texts = texts.Where(t => t != null);
            if ((options & JoinToStringOptions.Trim) != 0)
                texts = texts.Select(t => t == null ? null : t.Trim());
            if ((options & JoinToStringOptions.RemoveEmptyEntries) != 0)
                texts = texts.Where(t => !string.IsNullOrEmpty(t));
            if ((options & JoinToStringOptions.DistinctValues) != 0)
                texts = texts.Distinct();
            return string.Join(separator, texts);
        }

        /// <summary>The items' texts joined with the separator; no items give the text for none.</summary>
        /// <summary>Joins the texts, leaving out empty and repeated texts when distinctNonEmpty.</summary>
        public static string JoinToString<T>(this IEnumerable<T> items, string separator, bool distinctNonEmpty, Func<T, string> toText)
        {
            return JoinToString(items, separator, toText, distinctNonEmpty ? JoinToStringOptions.DistinctValues | JoinToStringOptions.RemoveEmptyEntries | JoinToStringOptions.IgnoreNullValues : JoinToStringOptions.None);
        }

        /// <summary>Adds the pair unless the key is there; false when it was there.</summary>
        public static bool TryAdd<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            if (dictionary.ContainsKey(key))
                return false;
            dictionary.Add(key, value);
            return true;
        }

        public static string JoinToString<T>(this IEnumerable<T> items, string separator, Func<T, string> toText, string textForNone)
        {
            string text = items.JoinToString(separator, toText);
            return text.Length == 0 ? textForNone : text;
        }

        /// <summary>The items' ids joined with ","; no items give idForNone (an empty string when null).</summary>
        public static string JoinIdString<T>(this IEnumerable<T> items, Func<T, int> id, int? idForNone = null)
        {
            string text = string.Join(",", items.Select(i => id(i).ToString(System.Globalization.CultureInfo.InvariantCulture)));
            return text.Length == 0 && idForNone.HasValue ? idForNone.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) : text;
        }

        /// <summary>The ids joined with ","; no ids give idForNone (an empty string when null).</summary>
        public static string JoinIdString(this IEnumerable<int> ids, int? idForNone = null)
        {
            return ids.JoinIdString(i => i, idForNone);
        }

        /// <summary>The item with the greatest key; the default when there are none.</summary>
        public static T MaxItem<T, TKey>(this IEnumerable<T> items, Func<T, TKey> key)
        {
            return items.OrderByDescending(key).FirstOrDefault();
        }

        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items)
                action(item);
        }

        /// <summary>
        /// Adds the key of each item (keys of 0 left out when skipZero) to the dictionary, which is made
        /// when null, and returns it; the values are the first items with the key.
        /// </summary>
        public static Dictionary<int, object> DictArray<T>(this IEnumerable<T> items, Func<T, int> key, bool skipZero, Dictionary<int, object> dictionary)
        {
            dictionary = dictionary ?? new Dictionary<int, object>();
            foreach (T item in items)
            {
                int k = key(item);
                if ((k != 0 || !skipZero) && !dictionary.ContainsKey(k))
                    dictionary.Add(k, item);
            }
            return dictionary;
        }
    }
}
