using System.Drawing;
using System.Globalization;
using Jalbeno.Framework.Enums;

namespace Jalbeno.Framework
{
    /// <summary>
    /// A font setting: family and size as text, and each style as yes, no or Undefined (left as the
    /// base font has it).
    /// </summary>
    public class FontInfo
    {
        public string FontFamily { get; set; }
        public string Size { get; set; }
        public DefaultBoolean Bold { get; set; }
        public DefaultBoolean Italic { get; set; }
        public DefaultBoolean Underline { get; set; }
        public DefaultBoolean Strikeout { get; set; }
        public DefaultBoolean Capitalized { get; set; }

        /// <summary>
        /// The font of the setting: styles set to yes apply, open ones do not; no family gives
        /// Arial, no readable size 10 points.
        /// </summary>
        public Font GetFont()
        {
            float size;
            if (!float.TryParse(Size, NumberStyles.Float, CultureInfo.InvariantCulture, out size) || size <= 0)
                size = 10;
            var style = FontStyle.Regular;
            if (Bold == DefaultBoolean.True) style |= FontStyle.Bold;
            if (Italic == DefaultBoolean.True) style |= FontStyle.Italic;
            if (Underline == DefaultBoolean.True) style |= FontStyle.Underline;
            if (Strikeout == DefaultBoolean.True) style |= FontStyle.Strikeout;
            return new Font(string.IsNullOrEmpty(FontFamily) ? "Arial" : FontFamily, size, style);
        }

        /// <summary>Text is written in capitals (only when set to yes).</summary>
        public bool GetCapitalized()
        {
            return Capitalized == DefaultBoolean.True;
        }

        /// <summary>The styles set to yes.</summary>
        public FontStyle GetFontStyle()
        {
            var style = FontStyle.Regular;
            if (Bold == DefaultBoolean.True) style |= FontStyle.Bold;
            if (Italic == DefaultBoolean.True) style |= FontStyle.Italic;
            if (Underline == DefaultBoolean.True) style |= FontStyle.Underline;
            if (Strikeout == DefaultBoolean.True) style |= FontStyle.Strikeout;
            return style;
        }

        /// <summary>This setting changed by the other: its family, size and the styles it sets override these.</summary>
        public FontInfo CreateInfo(FontInfo other)
        {
            var result = (FontInfo)MemberwiseClone();
            if (other == null)
                return result;
            if (!string.IsNullOrEmpty(other.FontFamily)) result.FontFamily = other.FontFamily;
            if (!string.IsNullOrEmpty(other.Size)) result.Size = other.Size;
            if (other.Bold != DefaultBoolean.Undefined) result.Bold = other.Bold;
            if (other.Italic != DefaultBoolean.Undefined) result.Italic = other.Italic;
            if (other.Underline != DefaultBoolean.Undefined) result.Underline = other.Underline;
            if (other.Strikeout != DefaultBoolean.Undefined) result.Strikeout = other.Strikeout;
            if (other.Capitalized != DefaultBoolean.Undefined) result.Capitalized = other.Capitalized;
            return result;
        }

        /// <summary>E.g. "Arial 8 Bold": the family, the size and the styles set to yes.</summary>
        public override string ToString()
        {
            string text = (FontFamily ?? string.Empty).Trim();
            if (!string.IsNullOrEmpty(Size))
                text = (text + " " + Size).Trim();
            if (Bold == DefaultBoolean.True) text += " Bold";
            if (Italic == DefaultBoolean.True) text += " Italic";
            if (Underline == DefaultBoolean.True) text += " Underline";
            if (Strikeout == DefaultBoolean.True) text += " Strikeout";
            if (Capitalized == DefaultBoolean.True) text += " Capitalized";
            return text.Trim();
        }
    }
}
