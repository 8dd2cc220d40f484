using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace Jalbeno.Framework.Tools
{
    /// <summary>General helpers of the framework.</summary>
    public static partial class ts_Tools
    {
        /// <summary>
        /// Every member of the enumeration T with its name in the given culture, as the type
        /// converter of T (a localizing enum converter where T names one) writes it.
        /// </summary>
        public static IEnumerable<KeyValuePair<T, string>> GetLocalizedEnumValues<T>(CultureInfo culture)
            where T : struct
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
            foreach (T value in Enum.GetValues(typeof(T)))
                yield return new KeyValuePair<T, string>(value, converter.ConvertToString(null, culture, value));
        }

        /// <summary>Every member of the enumeration T with its name in the current UI culture.</summary>
        public static IEnumerable<KeyValuePair<T, string>> GetLocalizedEnumValues<T>()
            where T : struct
        {
            return GetLocalizedEnumValues<T>(CultureInfo.CurrentUICulture);
        }

        /// <summary>Every member of the enumeration type with its name in the current UI culture.</summary>
        public static IEnumerable<KeyValuePair<Enum, string>> GetLocalizedEnumValues(Type enumType)
        {
            TypeConverter converter = TypeDescriptor.GetConverter(enumType);
            foreach (Enum value in Enum.GetValues(enumType))
                yield return new KeyValuePair<Enum, string>(value, converter.ConvertToString(null, CultureInfo.CurrentUICulture, value));
        }

        /// <summary>The given members of the enumeration T with their names in the culture.</summary>
        public static IEnumerable<KeyValuePair<T, string>> GetLocalizedEnumValues<T>(CultureInfo culture, params T[] values)
            where T : struct
        {
            foreach (KeyValuePair<T, string> pair in GetLocalizedEnumValues<T>(culture))
                if (Array.IndexOf(values, pair.Key) >= 0)
                    yield return pair;
        }
    }
}
