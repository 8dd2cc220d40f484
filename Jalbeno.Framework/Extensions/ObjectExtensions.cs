using System;
using System.Linq;

namespace Jalbeno.Framework.Extensions
{
    public static class ObjectExtensions
    {
        /// <summary>Whether the value is one of the values.</summary>
        public static bool In<T>(this T value, params T[] values)
        {
            return values.Contains(value);
        }

        /// <summary>Applies the action to the object and returns it (to set members within an expression).</summary>
        public static T With<T>(this T item, Action<T> action)
        {
            action(item);
            return item;
        }
    }
}
