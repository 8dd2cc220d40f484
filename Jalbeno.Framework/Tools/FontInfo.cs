using System.Drawing;

namespace Jalbeno.Framework.Tools
{
    /// <summary>A font as the settings store it (family, size in points, styles, capitals).</summary>
    public class FontInfo
    {
        public FontInfo()
        {
            FontFamily = "Arial";
            Size = 10;
        }

        public string FontFamily { get; set; }
        public float Size { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
        /// <summary>Text is written in capitals.</summary>
        public bool Capitalized { get; set; }

        public Font GetFont()
        {
            var style = FontStyle.Regular;
            if (Bold) style |= FontStyle.Bold;
            if (Italic) style |= FontStyle.Italic;
            if (Underline) style |= FontStyle.Underline;
            return new Font(FontFamily, Size, style);
        }

        public bool GetCapitalized()
        {
            return Capitalized;
        }
    }
}
