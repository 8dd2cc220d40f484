using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.Framework.Tools
{
    public static partial class ts_Tools
    {
        /// <summary>The values of an enum with their texts (as ConvertToString gives them; a value named twice once), e.g. as a grid column's data map.</summary>
        public static System.Collections.IDictionary EnumToDictionary(Type enumType)
        {
            var map = new System.Collections.Specialized.OrderedDictionary();
            foreach (string name in Enum.GetNames(enumType))
            {
                object value = Enum.Parse(enumType, name);
                if (!map.Contains(value))
                    map.Add(value, ((Enum)value).ConvertToString());
            }
            return map;
        }
    }
}
