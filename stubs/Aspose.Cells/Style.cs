// Stand-in for Aspose.Cells (not to be had): the format of a cell, applied with Cell.SetStyle.
using System.Drawing;

namespace Aspose.Cells
{
    /// <summary>
    /// Holds the format settings of a cell; Copy takes over only the font, the top, bottom, left
    /// and right borders, and the properties listed here from another style.
    /// </summary>
    public class Style
    {
        public Style()
        {
            Font = new Font();
            Borders = new BorderCollection();
            ForegroundColor = Color.Empty;
        }

        public Font Font { get; private set; }
        public BorderCollection Borders { get; private set; }
        public BackgroundType Pattern { get; set; }
        public Color ForegroundColor { get; set; }
        public TextAlignmentType HorizontalAlignment { get; set; }
        public TextAlignmentType VerticalAlignment { get; set; }
        public int RotationAngle { get; set; }
        public bool IsTextWrapped { get; set; }
        public bool ShrinkToFit { get; set; }
        /// <summary>Number format, e.g. "#,##0.00".</summary>
        public string Custom { get; set; }

        public void Copy(Style style)
        {
            Font.CopyFrom(style.Font);
            foreach (BorderType type in new[] { BorderType.TopBorder, BorderType.BottomBorder, BorderType.LeftBorder, BorderType.RightBorder })
            {
                Borders[type].LineStyle = style.Borders[type].LineStyle;
                Borders[type].Color = style.Borders[type].Color;
            }
            Pattern = style.Pattern;
            ForegroundColor = style.ForegroundColor;
            HorizontalAlignment = style.HorizontalAlignment;
            VerticalAlignment = style.VerticalAlignment;
            RotationAngle = style.RotationAngle;
            IsTextWrapped = style.IsTextWrapped;
            ShrinkToFit = style.ShrinkToFit;
            Custom = style.Custom;
        }
    }
}
