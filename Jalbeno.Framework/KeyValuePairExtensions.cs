using System.Collections.Generic;

namespace Jalbeno.Framework
{
    /// <summary>Helpers on key and value pairs.</summary>
    public static class KeyValuePairExtensions
    {
        /// <summary>Whether the pair is the default one (key and value not set), e.g. what FirstOrDefault gives for none.</summary>
        public static bool IsEmpty<TKey, TValue>(this KeyValuePair<TKey, TValue> pair)
        {
            return EqualityComparer<TKey>.Default.Equals(pair.Key, default(TKey)) && EqualityComparer<TValue>.Default.Equals(pair.Value, default(TValue));
        }
    }
}
