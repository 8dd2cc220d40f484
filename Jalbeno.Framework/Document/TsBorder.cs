using System.Drawing;

namespace Jalbeno.Framework.Document
{
    /// <summary>The four edges of an element's border.</summary>
    public class TsBorder
    {
        /// <summary>Line style; the renderers name the same styles in several ways.</summary>
        public enum TsBorderStyle
        {
            None = 0,
            Nothing = None,
            Nil = None,
            NoBorder = None,
            Single,
            Line = Single,
            Continuous = Single,
            Solid = Single,
            Dotted,
            Dot = Dotted,
            Double,
            Dashed,
            Thin = Single,
            Underscore
        }

        public TsBorder()
        {
            Top = new TsBorderLine();
            Bottom = new TsBorderLine();
            Left = new TsBorderLine();
            Right = new TsBorderLine();
        }

        public TsBorderLine Top { get; set; }
        public TsBorderLine Bottom { get; set; }
        public TsBorderLine Left { get; set; }
        public TsBorderLine Right { get; set; }

        /// <summary>Gives all four edges the same style, color and width (millimeters).</summary>
        public void SetForAll(TsBorderStyle style, Color color, double width)
        {
            foreach (var line in new[] { Top, Bottom, Left, Right })
            {
                line.BorderStyle = style;
                line.Color = color;
                line.Width = width;
            }
        }

        /// <summary>A thin black single line on every side.</summary>
        public void SetForAllDefault()
        {
            SetForAll(TsBorderStyle.Single, Color.Black, 0.5);
        }

        /// <summary>A thick black single line on every side.</summary>
        public void SetForAllBold()
        {
            SetForAll(TsBorderStyle.Single, Color.Black, 1.0);
        }

        public void SetStyleForAll(TsBorderStyle style)
        {
            foreach (var line in new[] { Top, Bottom, Left, Right })
                line.BorderStyle = style;
        }

        public void SetColorForAll(Color color)
        {
            foreach (var line in new[] { Top, Bottom, Left, Right })
                line.Color = color;
        }

        /// <summary>Gives all four edges the width (millimeters).</summary>
        public void SetWidthForAll(double width)
        {
            foreach (var line in new[] { Top, Bottom, Left, Right })
                line.Width = width;
        }

        public TsBorder Clone()
        {
            return new TsBorder { Top = Top.Clone(), Bottom = Bottom.Clone(), Left = Left.Clone(), Right = Right.Clone() };
        }
    }
}
