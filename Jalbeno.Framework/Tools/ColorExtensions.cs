using System.Drawing;

namespace Jalbeno.Framework.Tools
{
    /// <summary>Helpers on colors.</summary>
    public static class ColorExtensions
    {
        /// <summary>Both colors have the same ARGB value (named and unnamed colors alike).</summary>
        public static bool ARGBEquals(this Color color, Color other)
        {
            return color.ToArgb() == other.ToArgb();
        }

        /// <summary>The color is empty or fully transparent.</summary>
        public static bool IsEmptyColor(this Color color)
        {
            return color.IsEmpty || color.A == 0;
        }

        /// <summary>The color without transparency; an empty color stays empty.</summary>
        public static Color GetOpaqueColorIfNotEmpty(this Color color)
        {
            return color.IsEmptyColor() ? color : Color.FromArgb(255, color);
        }
    }
}
