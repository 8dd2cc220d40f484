using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno
{
    /// <summary>Sets of flags of [Flags] enumerations.</summary>
    public static class EnumFlagExtensions
    {
        /// <summary>The flags value with the flag set.</summary>
        public static Enum SetFlagg(this Enum value, Enum flag)
        {
            return (Enum)Enum.ToObject(value.GetType(), Convert.ToInt64(value) | Convert.ToInt64(flag));
        }

        /// <summary>The value with all the flags set.</summary>
        public static Enum SetFlaggs(this Enum value, params Enum[] flags)
        {
            long bits = flags.Aggregate(Convert.ToInt64(value), (all, flag) => all | Convert.ToInt64(flag));
            return (Enum)Enum.ToObject(value.GetType(), bits);
        }

        /// <summary>The single-bit values of T set in the value, each once.</summary>
        public static IEnumerable<T> GetSelectedEnumValues<T>(this Enum value)
        {
            long bits = Convert.ToInt64(value);
            return Enum.GetValues(typeof(T)).Cast<object>().Select(Convert.ToInt64)
                .Where(v => v != 0 && (v & (v - 1)) == 0 && (bits & v) == v).Distinct()
                .Select(v => (T)Enum.ToObject(typeof(T), v)).ToList();
        }
    }
}
