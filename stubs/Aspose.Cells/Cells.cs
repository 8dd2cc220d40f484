// Stand-in for Aspose.Cells (not to be had): the cells of a sheet (zero-based indexes; heights in
// points, widths in characters).
using System.Collections.Generic;
using ClosedXML.Excel;

namespace Aspose.Cells
{
    public class Cells
    {
        private readonly Worksheet m_sheet;
        private readonly Dictionary<long, Cell> m_cells = new Dictionary<long, Cell>();

        internal Cells(Worksheet sheet)
        {
            m_sheet = sheet;
        }

        private IXLWorksheet Xl
        {
            get { return m_sheet.Xl; }
        }

        public Cell this[int row, int column]
        {
            get
            {
                long key = ((long)row << 20) | (uint)column;
                Cell cell;
                if (!m_cells.TryGetValue(key, out cell))
                    m_cells[key] = cell = new Cell(m_sheet, row, column);
                return cell;
            }
        }

        /// <summary>The index-th cell in use, row by row (A1 for index 0 of an empty sheet).</summary>
        public Cell this[int index]
        {
            get
            {
                var cell = System.Linq.Enumerable.ElementAtOrDefault(Xl.CellsUsed(), index);
                return cell == null ? this[0, 0] : this[cell.Address.RowNumber - 1, cell.Address.ColumnNumber - 1];
            }
        }

        /// <summary>Index of the last row in use (-1 when the sheet is empty).</summary>
        public int MaxRow
        {
            get { var last = Xl.LastRowUsed(); return last == null ? -1 : last.RowNumber() - 1; }
        }

        public int MaxColumn
        {
            get { var last = Xl.LastColumnUsed(); return last == null ? -1 : last.ColumnNumber() - 1; }
        }

        public Range CreateRange(int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            return new Range(m_sheet, firstRow, firstColumn, totalRows, totalColumns);
        }

        public Range CreateRange(string upperLeftCell, string lowerRightCell)
        {
            int r1, c1, r2, c2;
            CellsHelper.CellNameToIndex(upperLeftCell, out r1, out c1);
            CellsHelper.CellNameToIndex(lowerRightCell, out r2, out c2);
            return CreateRange(r1, c1, r2 - r1 + 1, c2 - c1 + 1);
        }

        public void Merge(int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            Xl.Range(firstRow + 1, firstColumn + 1, firstRow + totalRows, firstColumn + totalColumns).Merge();
        }

        public void SetRowHeight(int row, double height)
        {
            Xl.Row(row + 1).Height = height;
        }

        public double GetRowHeight(int row)
        {
            return Xl.Row(row + 1).Height;
        }

        public void SetRowHeightInch(int row, double inches)
        {
            SetRowHeight(row, inches * 72);
        }

        public double GetRowHeightInch(int row)
        {
            return GetRowHeight(row) / 72;
        }

        public void SetColumnWidth(int column, double width)
        {
            Xl.Column(column + 1).Width = width;
        }

        public double GetColumnWidth(int column)
        {
            return Xl.Column(column + 1).Width;
        }

        public void SetColumnWidthPixel(int column, int pixels)
        {
            // Pixels become character widths at a fixed 7 pixels per character plus 5 of padding,
            // whatever the workbook's standard font, which Aspose.Cells takes into account: 75
            // pixels give width 10, and GetColumnWidthPixel turns 10 back into 75.
            SetColumnWidth(column, System.Math.Max(0, (pixels - 5) / 7.0));
        }

        public int GetColumnWidthPixel(int column)
        {
            return (int)System.Math.Round(GetColumnWidth(column) * 7 + 5);
        }

        public void SetColumnWidthInch(int column, double inches)
        {
            SetColumnWidthPixel(column, (int)System.Math.Round(inches * 96));
        }
    }
}
