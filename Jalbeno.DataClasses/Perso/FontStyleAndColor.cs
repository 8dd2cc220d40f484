using System.Drawing;
using Jalbeno.Framework;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>How a shift is drawn: its font style and colours.</summary>
    public class FontStyleAndColor
    {
        public FontStyleAndColor()
        {
        }

        public FontStyleAndColor(FontStyle fontStyle, BackAndForeColor colors)
        {
            FontStyle = fontStyle;
            Colors = colors;
        }

        public FontStyle FontStyle { get; set; }

        public BackAndForeColor Colors { get; set; }
    }
}
