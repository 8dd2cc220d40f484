// Stand-in for Aspose.Words (not to be had): the four edges of a border; setting Color,
// LineStyle or LineWidth here sets all four.
using System.Drawing;

namespace Aspose.Words
{
    /// <summary>
    /// Setting Color, LineStyle or LineWidth changes all four edges, while reading them looks only
    /// at the left edge. Clone gives each edge its own copy.
    /// </summary>
    public class BorderCollection
    {
        public BorderCollection()
        {
            Left = new Border();
            Right = new Border();
            Top = new Border();
            Bottom = new Border();
        }

        public Border Left { get; private set; }
        public Border Right { get; private set; }
        public Border Top { get; private set; }
        public Border Bottom { get; private set; }

        private Border[] All
        {
            get { return new[] { Left, Right, Top, Bottom }; }
        }

        public Color Color
        {
            get { return Left.Color; }
            set { foreach (var b in All) b.Color = value; }
        }

        public LineStyle LineStyle
        {
            get { return Left.LineStyle; }
            set { foreach (var b in All) b.LineStyle = value; }
        }

        public double LineWidth
        {
            get { return Left.LineWidth; }
            set { foreach (var b in All) b.LineWidth = value; }
        }

        internal BorderCollection Clone()
        {
            return new BorderCollection { Left = Left.Clone(), Right = Right.Clone(), Top = Top.Clone(), Bottom = Bottom.Clone() };
        }
    }
}
