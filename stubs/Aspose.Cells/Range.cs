// Stand-in for Aspose.Cells (not to be had): a block of cells (zero-based).
using System.Drawing;
using ClosedXML.Excel;

namespace Aspose.Cells
{
    public class Range
    {
        internal Range(Worksheet sheet, int firstRow, int firstColumn, int rowCount, int columnCount)
        {
            Worksheet = sheet;
            FirstRow = firstRow;
            FirstColumn = firstColumn;
            RowCount = rowCount;
            ColumnCount = columnCount;
        }

        public Worksheet Worksheet { get; private set; }
        public int FirstRow { get; private set; }
        public int FirstColumn { get; private set; }
        public int RowCount { get; private set; }
        public int ColumnCount { get; private set; }

        private IXLRange Xl
        {
            get { return Worksheet.Xl.Range(FirstRow + 1, FirstColumn + 1, FirstRow + RowCount, FirstColumn + ColumnCount); }
        }

        /// <summary>Copies values, formulas and formats of the source block here.</summary>
        public void Copy(Range range)
        {
            range.Xl.CopyTo(Worksheet.Xl.Cell(FirstRow + 1, FirstColumn + 1));
        }

        public void ApplyStyle(Style style, StyleFlag flag)
        {
            // The StyleFlag is ignored here, so every attribute of the style is applied to each
            // cell, while Aspose.Cells applies only the attributes the flag selects.
            for (int r = 0; r < RowCount; r++)
                for (int c = 0; c < ColumnCount; c++)
                    Worksheet.Cells[FirstRow + r, FirstColumn + c].SetStyle(style);
        }

        /// <summary>Draws the edge of the block on one side.</summary>
        public void SetOutlineBorder(BorderType borderType, CellBorderType borderStyle, Color borderColor)
        {
            var border = new Border { LineStyle = borderStyle, Color = borderColor };
            for (int i = 0; i < (borderType == BorderType.TopBorder || borderType == BorderType.BottomBorder ? ColumnCount : RowCount); i++)
            {
                IXLStyle style;
                switch (borderType)
                {
                    case BorderType.TopBorder:
                        style = Worksheet.Xl.Cell(FirstRow + 1, FirstColumn + 1 + i).Style;
                        StyleMapper.ApplyBorder(border, v => style.Border.TopBorder = v, c => style.Border.TopBorderColor = c);
                        break;
                    case BorderType.BottomBorder:
                        style = Worksheet.Xl.Cell(FirstRow + RowCount, FirstColumn + 1 + i).Style;
                        StyleMapper.ApplyBorder(border, v => style.Border.BottomBorder = v, c => style.Border.BottomBorderColor = c);
                        break;
                    case BorderType.LeftBorder:
                        style = Worksheet.Xl.Cell(FirstRow + 1 + i, FirstColumn + 1).Style;
                        StyleMapper.ApplyBorder(border, v => style.Border.LeftBorder = v, c => style.Border.LeftBorderColor = c);
                        break;
                    case BorderType.RightBorder:
                        style = Worksheet.Xl.Cell(FirstRow + 1 + i, FirstColumn + ColumnCount).Style;
                        StyleMapper.ApplyBorder(border, v => style.Border.RightBorder = v, c => style.Border.RightBorderColor = c);
                        break;
                }
            }
        }
    }
}
