// Stand-in for Aspose.Words (not to be had): one edge of a border.
using System.Drawing;

namespace Aspose.Words
{
    public class Border
    {
        public Border()
        {
            Color = Color.Black;
            LineWidth = 0.5;
        }

        public Color Color { get; set; }
        public double LineWidth { get; set; }
        public LineStyle LineStyle { get; set; }

        internal Border Clone()
        {
            return (Border)MemberwiseClone();
        }
    }
}
