using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno
{
    /// <summary>Tests on [Flags] enumeration values.</summary>
    public static class FlagExtensions
    {
        /// <summary>True when every bit of flag is set in value.</summary>
        public static bool IsFlaggedWith<T>(this T value, T flag) where T : struct
        {
            long bits = Convert.ToInt64(flag);
            return (Convert.ToInt64(value) & bits) == bits;
        }

        /// <summary>True when any (FlagType.Any) or all (FlagType.All) of the flags are set in value.</summary>
        public static bool IsFlaggedWith<T>(this T value, FlagType flagType, params T[] flags) where T : struct
        {
            return flagType == FlagType.All
                ? flags.All(flag => value.IsFlaggedWith(flag))
                : flags.Any(flag => value.IsFlaggedWith(flag));
        }

        /// <summary>As above, for flags given as enumeration values of the value's type.</summary>
        public static bool IsFlaggedWith<T>(this T value, FlagType flagType, IEnumerable<Enum> flags) where T : struct
        {
            return value.IsFlaggedWith(flagType, flags.Select(flag => (T)(object)flag).ToArray());
        }
    }
}
