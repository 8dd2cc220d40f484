using System.Drawing;

namespace Jalbeno.Framework
{
    /// <summary>A back and a fore color; empty when neither is set.</summary>
    public struct BackAndForeColor
    {
        /// <summary>A back color with no fore color.</summary>
        public BackAndForeColor(Color backColor) : this(backColor, Color.Empty)
        {
        }

        public BackAndForeColor(Color backColor, Color foreColor) : this()
        {
            BackColor = backColor;
            ForeColor = foreColor;
        }

        public Color BackColor { get; set; }

        public Color ForeColor { get; set; }

        public bool IsBackColorEmpty
        {
            get { return BackColor.IsEmpty; }
        }

        public bool IsForeColorEmpty
        {
            get { return ForeColor.IsEmpty; }
        }

        public bool IsEmpty
        {
            get { return BackColor.IsEmpty && ForeColor.IsEmpty; }
        }
    }
}
