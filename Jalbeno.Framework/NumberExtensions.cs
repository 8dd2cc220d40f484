namespace Jalbeno
{
    /// <summary>Helpers on numbers.</summary>
    public static class NumberExtensions
    {
        /// <summary>The minutes in hours, e.g. 150 gives 2.5.</summary>
        public static double MinutesToHour(this int minutes)
        {
            return minutes / 60d;
        }

        /// <summary>Whether the number equals none of the values.</summary>
        public static bool EqualsNone(this int value, params int[] values)
        {
            return System.Array.IndexOf(values, value) < 0;
        }

        /// <summary>Whether the value (e.g. of an enumeration) equals none of the values.</summary>
        public static bool EqualsNone<T>(this T value, params T[] values) where T : struct
        {
            return System.Array.IndexOf(values, value) < 0;
        }

        /// <summary>Whether the number is an index of the list.</summary>
        public static bool InBoundsOf(this int index, System.Collections.ICollection list)
        {
            return list != null && index >= 0 && index < list.Count;
        }
    }
}
