/*
 * Bits that choose which texts JoinToString drops (nulls, empties, repeats) or trims; several
 * names share one bit.
 */
using System;

namespace Jalbeno.Framework.Extensions
{
    /// <summary>Which texts JoinToString leaves out.</summary>
    [Flags]
    public enum JoinToStringOptions
    {
        None = 0,
        DistinctValues = 1,
        NoDuplicates = DistinctValues,
        RemoveEmptyEntries = 2,
        NoEmptyStrings = RemoveEmptyEntries,
        ExcludeEmptyEntries = RemoveEmptyEntries,
        RemoveEmpty = RemoveEmptyEntries,
        IgnoreNullValues = 4,
        ExcludeNullOrEmpty = RemoveEmptyEntries | IgnoreNullValues,
        /// <summary>
        /// Zero, so adding it to other options changes nothing.
        /// </summary>
        AllowDuplicates = None,
        /// <summary>The texts without leading and trailing white space.</summary>
        Trim = 8,
        /// <summary>
        /// 1|2|4 gives 7; Trim (8) is not included.
        /// </summary>
        All = DistinctValues | RemoveEmptyEntries | IgnoreNullValues
    }
}
