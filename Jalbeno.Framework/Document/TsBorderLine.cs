using System.Drawing;

namespace Jalbeno.Framework.Document
{
    /// <summary>One edge of a border: style, color and width in millimeters.</summary>
    public class TsBorderLine
    {
        public TsBorderLine()
        {
            BorderStyle = TsBorder.TsBorderStyle.None;
            Color = Color.Black;
        }

        public TsBorder.TsBorderStyle BorderStyle { get; set; }
        public Color Color { get; set; }
        public double Width { get; set; }

        public TsBorderLine Clone()
        {
            return (TsBorderLine)MemberwiseClone();
        }
    }
}
