using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.Framework.Tools
{
    public static partial class ts_Tools
    {
        /// <summary>The names of an enum with their values, without the values given.</summary>
        public static IList<KeyValuePair<T, string>> EnumToList<T>(T[] without)
        {
            return EnumToList<T>().Where(p => !without.Contains(p.Key)).ToList();
        }

        /// <summary>The values of an enum with their names (the first name of a value named twice), e.g. as a grid column's data map.</summary>
        public static System.Collections.IDictionary EnumToDictionary(Type enumType)
        {
            var map = new System.Collections.Specialized.OrderedDictionary();
            foreach (string name in Enum.GetNames(enumType))
            {
                object value = Enum.Parse(enumType, name);
                if (!map.Contains(value))
                    map.Add(value, name);
            }
            return map;
        }
    }
}
