// Stand-in for Aspose.Cells (not to be had): a cell on a ClosedXML cell.
using System;
using System.Drawing;
using ClosedXML.Excel;

namespace Aspose.Cells
{
    public class Cell
    {
        internal Cell(Worksheet sheet, int row, int column)
        {
            Worksheet = sheet;
            Row = row;
            Column = column;
        }

        public Worksheet Worksheet { get; private set; }
        public int Row { get; private set; }
        public int Column { get; private set; }

        internal IXLCell Xl
        {
            get { return Worksheet.Xl.Cell(Row + 1, Column + 1); }
        }

        /// <summary>Puts a value of its own type (text, number, date, truth value).</summary>
        public void PutValue(object value)
        {
            IXLCell cell = Xl;
            if (value == null)
                cell.Value = Blank.Value;
            else if (value is string)
                cell.Value = (string)value;
            else if (value is DateTime)
                cell.Value = (DateTime)value;
            else if (value is bool)
                cell.Value = (bool)value;
            else if (value is TimeSpan)
                cell.Value = (TimeSpan)value;
            else if (value is IConvertible && !(value is char))
                cell.Value = Convert.ToDouble(value);
            else
                cell.Value = value.ToString();
        }

        public void PutValue(string value) { PutValue((object)value); }
        public void PutValue(int value) { PutValue((object)value); }

        public string Formula
        {
            // Gives the formula without its leading "=", as ClosedXML keeps it, unlike
            // Aspose.Cells, whose Formula includes the "="; the setter accepts either.
            get { return Xl.FormulaA1; }
            set { Xl.FormulaA1 = value == null ? null : value.TrimStart('='); }
        }

        public string R1C1Formula
        {
            get { return Xl.FormulaR1C1; }
            set { Xl.FormulaR1C1 = value == null ? null : value.TrimStart('='); }
        }

        /// <summary>The font of a run of the cell's text.</summary>
        public FontSetting Characters(int startIndex, int length)
        {
            var font = new Font();
            var style = Xl.Style.Font;
            font.Name = style.FontName;
            font.DoubleSize = style.FontSize;
            font.Changed = f =>
            {
                var text = Xl.GetRichText().Substring(startIndex, length);
                text.SetBold(f.IsBold).SetItalic(f.IsItalic).SetStrikethrough(f.IsStrikeout).SetFontName(f.Name).SetFontSize(f.DoubleSize);
                if (!f.Color.IsEmpty)
                    text.SetFontColor(XLColor.FromColor(f.Color));
                text.SetUnderline(f.Underline == FontUnderlineType.None ? XLFontUnderlineValues.None : f.Underline == FontUnderlineType.Double ? XLFontUnderlineValues.Double : XLFontUnderlineValues.Single);
            };
            return new FontSetting(font);
        }

        /// <summary>A copy of the cell's format.</summary>
        public Style GetStyle()
        {
            return StyleMapper.Read(Xl.Style);
        }

        public void SetStyle(Style style)
        {
            StyleMapper.Apply(style, Xl.Style);
        }
    }
}
