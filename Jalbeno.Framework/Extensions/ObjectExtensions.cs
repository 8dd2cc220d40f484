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
    }
}
