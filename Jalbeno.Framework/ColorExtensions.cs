using System.Drawing;

namespace Jalbeno.Framework
{
    /// <summary>Helpers on colors.</summary>
    public static class ColorExtensions
    {
        /// <summary>True when both colors have the same alpha, red, green and blue, whatever their names.</summary>
        public static bool ARGBEquals(this Color color, Color other)
        {
            return color.ToArgb() == other.ToArgb();
        }

        /// <summary>True for Color.Empty and for fully transparent colors, which paint nothing.</summary>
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
