using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.Framework.Tools
{
    public static partial class ts_Tools
    {
        /// <summary>The values of an enum with their texts (as ConvertToString gives them; a value named twice once).</summary>
        public static IList<KeyValuePair<T, string>> EnumToList<T>()
        {
            var list = new List<KeyValuePair<T, string>>();
            foreach (T value in Enum.GetValues(typeof(T)))
                if (!list.Exists(p => p.Key.Equals(value)))
                    list.Add(new KeyValuePair<T, string>(value, ((Enum)(object)value).ConvertToString()));
            return list;
        }

        /// <summary>The given values of an enum with their texts; all values when none is given.</summary>
        public static IList<KeyValuePair<T, string>> EnumToList<T>(params T[] values)
        {
            if (values == null || values.Length == 0)
                return EnumToList<T>();
            var list = new List<KeyValuePair<T, string>>();
            foreach (T value in values)
                list.Add(new KeyValuePair<T, string>(value, ((Enum)(object)value).ConvertToString()));
            return list;
        }

        /// <summary>Every value of the enumeration with its text (as ConvertToString gives it).</summary>
        public static Dictionary<T, string> EnumToDictionary<T>() where T : struct
        {
            return EnumToDictionary(typeof(T)).Cast<System.Collections.DictionaryEntry>().ToDictionary(entry => (T)entry.Key, entry => (string)entry.Value);
        }
    }
}
