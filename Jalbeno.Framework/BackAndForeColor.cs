using System.Drawing;

namespace Jalbeno.Framework
{
    /// <summary>A back and a fore color; empty when neither is set.</summary>
    public struct BackAndForeColor
    {
        public BackAndForeColor(Color backColor, Color foreColor) : this()
        {
            BackColor = backColor;
            ForeColor = foreColor;
        }

        public Color BackColor { get; set; }

        public Color ForeColor { get; set; }

        public bool IsEmpty
        {
            get { return BackColor.IsEmpty && ForeColor.IsEmpty; }
        }
    }
}
