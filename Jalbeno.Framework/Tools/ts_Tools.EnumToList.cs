using System;
using System.Collections.Generic;

namespace Jalbeno.Framework.Tools
{
    public static partial class ts_Tools
    {
        /// <summary>All names of an enum with their values (every name, also of values named twice).</summary>
        public static IList<KeyValuePair<T, string>> EnumToList<T>()
        {
            var list = new List<KeyValuePair<T, string>>();
            foreach (string name in Enum.GetNames(typeof(T)))
                list.Add(new KeyValuePair<T, string>((T)Enum.Parse(typeof(T), name), name));
            return list;
        }
    }
}
