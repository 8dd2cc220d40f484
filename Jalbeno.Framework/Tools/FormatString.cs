using System.Drawing;

namespace Jalbeno.Framework.Tools
{
    /// <summary>A text with its font and colors; Tag carries a mark of the caller.</summary>
    public class FormatString
    {
        public FormatString(string text, Color backColor)
        {
            Text = text;
            BackColor = backColor;
            ForeColor = Color.Black;
        }

        public string Text { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public object Tag { get; set; }
    }
}
