using System;
using System.Collections.Generic;

namespace Jalbeno.Framework
{
    /// <summary>
    /// An equality comparer from a function. All items share one hash code, so the function alone
    /// decides equality (also for comparisons that are not transitive, such as overlapping periods).
    /// </summary>
    public class DynamicEqualityComparer<T> : IEqualityComparer<T>
    {
        private readonly Func<T, T, bool> m_equals;

        public DynamicEqualityComparer(Func<T, T, bool> equals)
        {
            m_equals = equals;
        }

        public bool Equals(T x, T y)
        {
            return m_equals(x, y);
        }

        public int GetHashCode(T obj)
        {
            return 0;
        }
    }
}
