using System.Collections.Generic;

namespace Jalbeno.Framework.Extensions
{
    /// <summary>Helpers on dictionaries.</summary>
    public static class DictionaryExtensions
    {
        /// <summary>The value stored under key, or the default of TValue when there is none.</summary>
        /// <summary>The value of the key; the given default when the key is missing.</summary>
        public static TValue GetOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue)
        {
            TValue value;
            return dictionary.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static TValue GetOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            TValue value;
            return dictionary.TryGetValue(key, out value) ? value : default(TValue);
        }

        /// <summary>Stores the value under key, replacing a value stored there before.</summary>
        /// <summary>Adds the pairs; a key the dictionary holds already throws.</summary>
        public static void AddRange<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, IEnumerable<KeyValuePair<TKey, TValue>> pairs)
        {
            foreach (KeyValuePair<TKey, TValue> pair in pairs)
                dictionary.Add(pair.Key, pair.Value);
        }

        public static void AddOrSet<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            dictionary[key] = value;
        }
    }
}
