// Stand-in for Aspose.Cells (not to be had): copies a style to and from a ClosedXML cell style.
using System.Drawing;
using ClosedXML.Excel;

namespace Aspose.Cells
{
    internal static class StyleMapper
    {
        public static Style Read(IXLStyle xl)
        {
            var style = new Style();
            style.Font.Name = xl.Font.FontName;
            style.Font.DoubleSize = xl.Font.FontSize;
            style.Font.IsBold = xl.Font.Bold;
            style.Font.IsItalic = xl.Font.Italic;
            style.Font.IsStrikeout = xl.Font.Strikethrough;
            style.Font.Underline = xl.Font.Underline == XLFontUnderlineValues.None ? FontUnderlineType.None : xl.Font.Underline == XLFontUnderlineValues.Double ? FontUnderlineType.Double : FontUnderlineType.Single;
            style.Font.Color = ToColor(xl.Font.FontColor, Color.Black);
            if (xl.Fill.PatternType == XLFillPatternValues.Solid)
            {
                style.Pattern = BackgroundType.Solid;
                style.ForegroundColor = ToColor(xl.Fill.BackgroundColor, Color.Empty);
            }
            style.HorizontalAlignment = xl.Alignment.Horizontal == XLAlignmentHorizontalValues.Center ? TextAlignmentType.Center
                : xl.Alignment.Horizontal == XLAlignmentHorizontalValues.Right ? TextAlignmentType.Right
                : xl.Alignment.Horizontal == XLAlignmentHorizontalValues.Left ? TextAlignmentType.Left : TextAlignmentType.General;
            style.VerticalAlignment = xl.Alignment.Vertical == XLAlignmentVerticalValues.Center ? TextAlignmentType.Center
                : xl.Alignment.Vertical == XLAlignmentVerticalValues.Top ? TextAlignmentType.Top : TextAlignmentType.Bottom;
            style.RotationAngle = xl.Alignment.TextRotation;
            style.IsTextWrapped = xl.Alignment.WrapText;
            style.ShrinkToFit = xl.Alignment.ShrinkToFit;
            style.Custom = xl.NumberFormat.Format;
            ReadBorder(style.Borders[BorderType.TopBorder], xl.Border.TopBorder, xl.Border.TopBorderColor);
            ReadBorder(style.Borders[BorderType.BottomBorder], xl.Border.BottomBorder, xl.Border.BottomBorderColor);
            ReadBorder(style.Borders[BorderType.LeftBorder], xl.Border.LeftBorder, xl.Border.LeftBorderColor);
            ReadBorder(style.Borders[BorderType.RightBorder], xl.Border.RightBorder, xl.Border.RightBorderColor);
            return style;
        }

        public static void Apply(Style style, IXLStyle xl)
        {
            xl.Font.FontName = style.Font.Name;
            xl.Font.FontSize = style.Font.DoubleSize;
            xl.Font.Bold = style.Font.IsBold;
            xl.Font.Italic = style.Font.IsItalic;
            xl.Font.Strikethrough = style.Font.IsStrikeout;
            xl.Font.Underline = style.Font.Underline == FontUnderlineType.None ? XLFontUnderlineValues.None : style.Font.Underline == FontUnderlineType.Double ? XLFontUnderlineValues.Double : XLFontUnderlineValues.Single;
            if (!style.Font.Color.IsEmpty)
                xl.Font.FontColor = XLColor.FromColor(style.Font.Color);
            if (style.Pattern == BackgroundType.Solid && !style.ForegroundColor.IsEmpty && style.ForegroundColor.A > 0)
            {
                xl.Fill.PatternType = XLFillPatternValues.Solid;
                xl.Fill.BackgroundColor = XLColor.FromColor(style.ForegroundColor);
            }
            else if (style.Pattern == BackgroundType.None)
                xl.Fill.PatternType = XLFillPatternValues.None;
            switch (style.HorizontalAlignment)
            {
                case TextAlignmentType.Center: xl.Alignment.Horizontal = XLAlignmentHorizontalValues.Center; break;
                case TextAlignmentType.Right: xl.Alignment.Horizontal = XLAlignmentHorizontalValues.Right; break;
                case TextAlignmentType.Left: xl.Alignment.Horizontal = XLAlignmentHorizontalValues.Left; break;
                default: xl.Alignment.Horizontal = XLAlignmentHorizontalValues.General; break;
            }
            xl.Alignment.Vertical = style.VerticalAlignment == TextAlignmentType.Center ? XLAlignmentVerticalValues.Center
                : style.VerticalAlignment == TextAlignmentType.Top ? XLAlignmentVerticalValues.Top : XLAlignmentVerticalValues.Bottom;
            // Aspose.Cells takes a RotationAngle of 255 as vertical text, but 255 falls outside
            // this range and leaves the rotation unchanged. A negative angle is stored the
            // ClosedXML way, so -45 becomes 135.
            if (style.RotationAngle >= -90 && style.RotationAngle <= 90)
                xl.Alignment.TextRotation = style.RotationAngle < 0 ? 90 - style.RotationAngle : style.RotationAngle;
            xl.Alignment.WrapText = style.IsTextWrapped;
            xl.Alignment.ShrinkToFit = style.ShrinkToFit;
            if (!string.IsNullOrEmpty(style.Custom))
                xl.NumberFormat.Format = style.Custom;
            ApplyBorder(style.Borders[BorderType.TopBorder], v => xl.Border.TopBorder = v, c => xl.Border.TopBorderColor = c);
            ApplyBorder(style.Borders[BorderType.BottomBorder], v => xl.Border.BottomBorder = v, c => xl.Border.BottomBorderColor = c);
            ApplyBorder(style.Borders[BorderType.LeftBorder], v => xl.Border.LeftBorder = v, c => xl.Border.LeftBorderColor = c);
            ApplyBorder(style.Borders[BorderType.RightBorder], v => xl.Border.RightBorder = v, c => xl.Border.RightBorderColor = c);
        }

        internal static void ApplyBorder(Border border, System.Action<XLBorderStyleValues> setStyle, System.Action<XLColor> setColor)
        {
            setStyle(ToXl(border.LineStyle));
            if (border.LineStyle != CellBorderType.None && !border.Color.IsEmpty)
                setColor(XLColor.FromColor(border.Color));
        }

        internal static XLBorderStyleValues ToXl(CellBorderType type)
        {
            switch (type)
            {
                case CellBorderType.Thin: return XLBorderStyleValues.Thin;
                case CellBorderType.Medium: return XLBorderStyleValues.Medium;
                case CellBorderType.Thick: return XLBorderStyleValues.Thick;
                case CellBorderType.Double: return XLBorderStyleValues.Double;
                case CellBorderType.Dotted: return XLBorderStyleValues.Dotted;
                case CellBorderType.Dashed: return XLBorderStyleValues.Dashed;
                case CellBorderType.Hair: return XLBorderStyleValues.Hair;
                case CellBorderType.None: return XLBorderStyleValues.None;
                // Border styles such as DashDot or MediumDashed, which Aspose.Cells has, become
                // Thin here. ReadBorder likewise reads every unlisted ClosedXML style back as
                // Thin.
                default: return XLBorderStyleValues.Thin;
            }
        }

        private static void ReadBorder(Border border, XLBorderStyleValues value, XLColor color)
        {
            switch (value)
            {
                case XLBorderStyleValues.None: border.LineStyle = CellBorderType.None; break;
                case XLBorderStyleValues.Medium: border.LineStyle = CellBorderType.Medium; break;
                case XLBorderStyleValues.Thick: border.LineStyle = CellBorderType.Thick; break;
                case XLBorderStyleValues.Double: border.LineStyle = CellBorderType.Double; break;
                case XLBorderStyleValues.Dotted: border.LineStyle = CellBorderType.Dotted; break;
                case XLBorderStyleValues.Dashed: border.LineStyle = CellBorderType.Dashed; break;
                case XLBorderStyleValues.Hair: border.LineStyle = CellBorderType.Hair; break;
                default: border.LineStyle = CellBorderType.Thin; break;
            }
            border.Color = ToColor(color, Color.Black);
        }

        internal static Color ToColor(XLColor color, Color fallback)
        {
            if (color == null || color.ColorType != XLColorType.Color)
                return fallback;
            return color.Color;
        }
    }
}
