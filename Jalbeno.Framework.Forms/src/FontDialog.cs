using System.Drawing;
using System.Globalization;
using Jalbeno.Framework.Enums;

namespace Jalbeno.Framework.Forms
{
    /// <summary>Chooses the font of a font setting (FontInfo) with the system's font dialog.</summary>
    public static class FontDialog
    {
        /// <summary>The font the user chose, as a font setting; the given setting when the user cancels. The flags show the dialog's colour, effects, the fonts' scripts and only fonts that exist.</summary>
        public static FontInfo ShowDialog(FontInfo font, bool showColor, bool showEffects, bool allowScriptChange, bool fontMustExist)
        {
            using (var dialog = new System.Windows.Forms.FontDialog { ShowColor = showColor, ShowEffects = showEffects, AllowScriptChange = allowScriptChange, FontMustExist = fontMustExist })
            {
                if (font != null)
                    dialog.Font = font.GetFont();
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return font;
                Font chosen = dialog.Font;
                return new FontInfo
                {
                    FontFamily = chosen.FontFamily.Name,
                    Size = chosen.SizeInPoints.ToString(CultureInfo.InvariantCulture),
                    Bold = chosen.Bold ? DefaultBoolean.True : DefaultBoolean.False,
                    Italic = chosen.Italic ? DefaultBoolean.True : DefaultBoolean.False,
                    Underline = chosen.Underline ? DefaultBoolean.True : DefaultBoolean.False,
                    Strikeout = chosen.Strikeout ? DefaultBoolean.True : DefaultBoolean.False,
                    Capitalized = font == null ? DefaultBoolean.False : font.Capitalized
                };
            }
        }
    }
}
