using System;

namespace Jalbeno.Framework.Extensions
{
    /// <summary>Which texts JoinToString leaves out.</summary>
    [Flags]
    public enum JoinToStringOptions
    {
        None = 0,
        DistinctValues = 1,
        RemoveEmptyEntries = 2,
        All = DistinctValues | RemoveEmptyEntries
    }
}
