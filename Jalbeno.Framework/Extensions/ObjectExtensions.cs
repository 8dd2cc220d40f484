using System;

namespace Jalbeno.Framework.Extensions
{
    public static class ObjectExtensions
    {
        /// <summary>Applies the action to the object and returns it (to set members within an expression).</summary>
        public static T With<T>(this T item, Action<T> action)
        {
            action(item);
            return item;
        }
    }
}
