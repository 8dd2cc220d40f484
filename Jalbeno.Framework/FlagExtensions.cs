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

        /// <summary>True when any (FlagType.Any) or all (FlagType.All) of the flags (of the value's enumeration) are set in value.</summary>
        public static bool IsFlaggedWith(this Enum value, FlagType flagType, params Enum[] flags)
        {
            long bits = Convert.ToInt64(value);
            return flagType == FlagType.All
                ? flags.All(flag => (bits & Convert.ToInt64(flag)) == Convert.ToInt64(flag))
                : flags.Any(flag => (bits & Convert.ToInt64(flag)) == Convert.ToInt64(flag));
        }

        /// <summary>True when every bit of the flag is set in the stored flags number.</summary>
        public static bool IsFlaggedWith(this long value, Enum flag)
        {
            long bits = Convert.ToInt64(flag);
            return (value & bits) == bits;
        }

        /// <summary>As the form with params, for flags given as a sequence of enumeration values.</summary>
        public static bool IsFlaggedWith(this Enum value, FlagType flagType, IEnumerable<Enum> flags)
        {
            return value.IsFlaggedWith(flagType, flags.ToArray());
        }
    }
}
