using System;
using System.Collections.Generic;

namespace Jalbeno.Framework
{
    /// <summary>
    /// Compares by the given function (e.g. for Distinct). The hash code is the same for all items, so
    /// every pair is compared by the function.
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
