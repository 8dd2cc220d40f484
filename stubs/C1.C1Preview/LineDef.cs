// Stand-in for C1.C1Preview.LineDef (ComponentOne C1Preview, not served): a line of a width and a
// colour, as drawn for borders and grid lines.
using System.Drawing;

namespace C1.C1Preview
{
    public class LineDef
    {
        /// <summary>No line.</summary>
        public static readonly LineDef Default = new LineDef(new Unit(0.5, UnitTypeEnum.Point), Color.Black);
        public static readonly LineDef Empty = new LineDef(new Unit(0, UnitTypeEnum.Point), Color.Empty);

        public LineDef(Unit width, Color color)
        {
            Width = width;
            Color = color;
        }

        public LineDef(string width, Color color) : this(new Unit(width), color)
        {
        }

        public LineDef(Unit width, Color color, System.Drawing.Drawing2D.DashStyle dashStyle) : this(width, color)
        {
            DashStyle = dashStyle;
        }

        public Unit Width { get; }
        public System.Drawing.Drawing2D.DashStyle DashStyle { get; }

        public Color Color { get; }
    }
}
