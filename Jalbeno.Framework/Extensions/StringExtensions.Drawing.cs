using System.Drawing;

namespace Jalbeno.Framework.Extensions
{
    public static partial class StringExtensions
    {
        /// <summary>The text shortened (from the end) until it fits the width in the font, with "..." when cut and wanted.</summary>
        public static string CutToLenght(this string text, Graphics graphics, float width, bool ellipsis, Font font)
        {
            if (string.IsNullOrEmpty(text) || graphics.MeasureString(text, font).Width <= width)
                return text;
            string suffix = ellipsis ? "..." : string.Empty;
            for (int length = text.Length - 1; length > 0; length--)
            {
                string cut = text.Substring(0, length) + suffix;
                if (graphics.MeasureString(cut, font).Width <= width)
                    return cut;
            }
            return string.Empty;
        }
    }
}
