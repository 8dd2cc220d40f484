/*
 * Renders a table element into the first worksheet of the shared workbook, starting at the row
 * named by the worksheet's active cell, which serves as the cursor between element renderers. When
 * any column asks for a sum, a temporary row is appended to the table and filled with markers that
 * become SUM formulas. Each cell then gets its value, comment, merge, style and borders. After
 * that come column widths and then row heights, so auto-fitting sees the final widths. Finally the
 * active cell moves below the table, the temporary sum row is removed again, and print titles and
 * frozen panes are applied.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Aspose.Cells;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Tools;
using Color = System.Drawing.Color;

namespace Jalbeno.Framework.Aspose.Excel.TsDocumentRenderer
{
    /// <summary>
    ///     BodyElementRenderer
    /// </summary>
    internal class TableElementRenderer : ITableElementRenderer
    {
        private readonly Workbook m_wBook;

        /// <summary>
        /// </summary>
        public TableElementRenderer(Workbook wBook)
        {
            m_wBook = wBook;
        }

        /// <summary>
        ///     Render Element to wBook
        /// </summary>
        /// <param name="element"></param>
        public void Render(IElement element)
        {
            // Only TableElement instances are accepted; any other element type is rejected with an
            // ArgumentException.
            if (!(element is TableElement))
            {
                throw new ArgumentException("element ist nicht vom Typ TableElement");
            }
            var tableElement = element as TableElement;

            // Output always goes to the first worksheet, and the table's first row is the row of
            // the current active cell.
            Worksheet workSheet = m_wBook.Worksheets[0];
            int startLine, startColumn;
            // startColumn is not added to cell positions below; it is only carried over into the
            // new active cell at the end.
            CellsHelper.CellNameToIndex(workSheet.ActiveCell, out startLine, out startColumn);

            // True if at least one column has WithSum set; this decides whether a sum row is added
            // here and removed after rendering.
            var withSumHeader = tableElement.Cols.Where(col => ((ColElement)col).WithSum).Count() > 0;
            if (withSumHeader)
            {
                // The appended row becomes the last table row. Summed columns get the "###SUM###"
                // marker and the column format, while the other columns show the column's
                // SumHeader text.
                RowElement sumRow = tableElement.AddNewRow();
                foreach (CellElement col in sumRow.Cells)
                {
                    if (col.Col.WithSum)
                    {
                        col.Format = col.Col.Format;
                        col.Value = "###SUM###";
                    }
                    else
                    {
                        col.Value = col.Col.SumHeader;
                    }
                }
            }
            var cellsToMerge = new List<CellElement>();
            foreach (RowElement row in tableElement.Rows)
            {
                if (row.RowHeight >= 0)
                {
                    // A negative row height means auto height; those rows, and rows with a
                    // minimum height, are fitted only after the cells are filled and the column
                    // widths are set, in the loop further down.
                    workSheet.Cells.SetRowHeightInch(row.Index + startLine, Jalbeno.Framework.Tools.ts_Convert.MillimetersToInch(row.RowHeight));
                }
                foreach (CellElement cell in row.Cells)
                {
                    // The worksheet row is the table row index shifted by startLine, and the
                    // column is ColIndex unchanged.
                    Cell xlsCell = workSheet.Cells[cell.Row.Index + startLine, cell.ColIndex];

                    // put Value
                    Style currentStyle = xlsCell.GetStyle();
                    if (cell.IsTextWrapped)
                    {
                        currentStyle.IsTextWrapped = true;
                    }
                    if (!string.IsNullOrEmpty(cell.CommentText))
                    {
                        int idx = workSheet.Comments.Add(cell.Row.Index + startLine, cell.ColIndex);
                        global::Aspose.Cells.Comment cmmt = workSheet.Comments[idx];
                        cmmt.Note = cell.CommentText;
                        // Every added comment box is given a fixed height of 5 cm.
                        cmmt.HeightCM = 5;
                    }
                    // Non-string cells are converted to their declared type, so Excel stores
                    // numbers or dates instead of text. A .NET format string is translated into an
                    // Excel custom number format.
                    if (cell.Type != typeof(string))
                    {
                        xlsCell.PutValue(Convert.ChangeType(cell.Value, cell.Type));
                        if (!string.IsNullOrEmpty(cell.FormatString))
                        {
                            currentStyle.Custom = ExcelTools.DotNetFormatToExcelFormat(cell);
                        }
                    }
                    // Wenn WithSum Summenfunktionen einfügen
                    else if (cell.Value != null && cell.Value.ToString() == "###SUM###")
                    {
                        // The sum runs from the table's first row down to the row above the sum
                        // row. For example, with startLine 2, column 1 and the sum row at
                        // worksheet row 7, this gives =SUM(B3:B7), which includes any header rows.
                        xlsCell.Formula = "=SUM(" + CellsHelper.CellIndexToName(startLine, cell.ColIndex) + ":" + CellsHelper.CellIndexToName(xlsCell.Row - 1, cell.ColIndex) + ")";
                        if (!string.IsNullOrEmpty(cell.FormatString))
                        {
                            currentStyle.Custom = ExcelTools.DotNetFormatToExcelFormat(cell);
                        }
                    }
                    else
                    {
                        // Plain string cells are written by the shared RendererFactory.PutValue.
                        RendererFactory.PutValue(cell, xlsCell);
                    }

                    // Zellen mergen falls nötig
                    if (cell.ColSpan > 1 || cell.RowSpan > 1)
                    {
                        // mergen, sonst wird es mehrfach an versch Stellen im Dokument gemacht
                        if (!cellsToMerge.Contains(cell))
                        {
                            // Each spanning cell is merged only once, and its range gets outline
                            // borders so that the border also covers the merged area.
                            Range range = workSheet.Cells.CreateRange(cell.Row.Index + startLine, cell.ColIndex, cell.RowSpan, cell.ColSpan);
                            workSheet.Cells.Merge(cell.Row.Index + startLine, cell.ColIndex, cell.RowSpan, cell.ColSpan);
                            cellsToMerge.Add(cell);
                            SetBorders(tableElement, cell, currentStyle, range);
                        }
                    }

                    // ausrichten
                    TsFormat topCellFormat = cell.Format;
                    // If a child has zero width, the last child's format drives the font. A
                    // default or white back color in that format is replaced by the cell's back
                    // color so the cell fill is kept.
                    if (cell.ChildElements.Where(ce => (ce as TextElement).Size.Width == 0).Any())
                    {
                        // die letzte angelegte Schrift
                        topCellFormat = cell.ChildElements[cell.ChildElements.Count - 1].Format;
                        // wenn Default wert, dann Zellen Format verwenden
                        if (topCellFormat.BackColor.ARGBEquals(Color.Empty) || topCellFormat.BackColor.ARGBEquals(Color.White))
                        {
                            topCellFormat = topCellFormat.Clone(cell.Format.BackColor);
                        }
                    }
                    // The last argument is true only when the cell has no child elements.
                    RendererFactory.SetStyle(topCellFormat, ref currentStyle, tableElement.Doc, cell.ChildElements.Count == 0);
                    
                    // Alignment always comes from the cell's own format, even when the font format
                    // came from a child element.
                    currentStyle.HorizontalAlignment = RendererFactory.ConvertHorizontalAlignment(cell.Format.HorizontalAlignment);
                    currentStyle.VerticalAlignment = RendererFactory.ConvertVerticalAlignment(cell.Format.VerticalAlignment);
                    // Textausrichtung
                    currentStyle.RotationAngle = cell.TextAngle;
                    // Borders are applied to every cell's style, not only to merged cells.
                    SetBorders(tableElement, cell, currentStyle);
                    xlsCell.SetStyle(currentStyle);
                }
            }
            // Column widths are set only when the table has at least one row. Auto-width columns
            // are fitted to their content; the others get a fixed width converted from millimetres
            // to inches.
            if (((ElementCollection)tableElement.Rows).Count > 0)
            {
                foreach (ColElement col in tableElement.Cols)
                {
                    if (col.ColAutoWidth)
                    {
                        workSheet.AutoFitColumn(col.Index);
                    }
                    else
                    {
                        workSheet.Cells.SetColumnWidthInch(col.Index, Jalbeno.Framework.Tools.ts_Convert.MillimetersToInch(col.ColWidth));
                    }
                }
            }
            foreach (RowElement row in tableElement.Rows)
            {
                // Auto Zeilenhöhen nachholen da vorher eventl. noch 
                // Wenn MinRowHeight vorhanden, überschreibt diese die eingestellte RowHeight
                // dh die Zeile wird mindestens diese Höhe haben wird aber so hoch wie nötig wachsen, wenn mehr Inhalt da ist
                if (row.RowHeight < 0 || row.MinRowHeight > 0)
                {
                    workSheet.AutoFitRow(row.Index + startLine);
                }
                // Fitting lets the row grow past the minimum when content is taller; the
                // minimum is restored when the fitted height is smaller.
                if (row.MinRowHeight > 0)
                {
                    double minRowHeight = Jalbeno.Framework.Tools.ts_Convert.MillimetersToInch(row.MinRowHeight);
                    if (workSheet.Cells.GetRowHeightInch(row.Index + startLine) < minRowHeight)
                    {
                        workSheet.Cells.SetRowHeightInch(row.Index + startLine, minRowHeight);
                    }
                }
            }
            // The next element starts directly below the table, counting the temporary sum row,
            // because the row count is taken before that row is removed.
            workSheet.ActiveCell = CellsHelper.CellIndexToName(startLine + ((ElementCollection)tableElement.Rows).Count, startColumn);
            if (withSumHeader)
            {
                // Removing the temporary sum row leaves the caller's table element as it was
                // before rendering.
                tableElement.Rows[((ElementCollection)tableElement.Rows).Count - 1].Remove();
            }

            if (tableElement.UseHeaderAsPrintTitle)
            {
                // print title wiederholen
                if (tableElement.HeaderColumnCount > 0)
                {
                    // The repeated title columns run from column A through the last header column,
                    // for example "A:B" when HeaderColumnCount is 2.
                    workSheet.PageSetup.PrintTitleColumns = CellsHelper.ColumnIndexToName(0) + ":" + CellsHelper.ColumnIndexToName(tableElement.HeaderColumnCount - 1);
                }
                if (tableElement.HeaderRowCount > 0)
                {
                    // Row names are 1-based, so startLine 0 with HeaderRowCount 2 gives "1:2".
                    workSheet.PageSetup.PrintTitleRows = CellsHelper.RowIndexToName(startLine) + ":" + CellsHelper.RowIndexToName(startLine + tableElement.HeaderRowCount - 1);
                }
            }

            // wenns da ist, Header nach unten fixieren
            if (tableElement.FreezeHeaderPanes && tableElement.HeaderColumnCount > 0 && tableElement.HeaderRowCount > 0)
            {
                // Panes are frozen only when both header counts are positive, with the split
                // placed just below and to the right of the header block.
                workSheet.FreezePanes(startLine + tableElement.HeaderRowCount, tableElement.HeaderColumnCount, startLine + tableElement.HeaderRowCount, tableElement.HeaderColumnCount);
            }
        }

        /// <summary>
        /// Builds the four edges for a cell, taking spans and the table's outer border into
        /// account. When a range is passed, the same edges are also set as the outline of that
        /// merged range.
        /// </summary>
        private static void SetBorders(TableElement table, CellElement cellE, Style style, Range rng = null)
        {
            // The bottom edge comes from the cell in the same column of the last spanned row, and
            // the right edge from the last spanned column in the same row. For example, a cell in
            // row 3 with RowSpan 2 takes its bottom edge from row 4.
            TsBorderLine bottom = table.Rows[cellE.Row.Index + cellE.RowSpan - 1].Cells[cellE.ColIndex].Format.Border.Bottom;
            TsBorderLine top = cellE.Format.Border.Top;
            TsBorderLine left = cellE.Format.Border.Left;
            TsBorderLine right = table.Rows[cellE.Row.Index].Cells[cellE.ColIndex + cellE.ColSpan - 1].Format.Border.Right;
            // On the table's outer edges, the table border replaces the cell border unless its
            // style is NoBorder.
            if (cellE.Row.Index == 0 && table.Format.Border.Top.BorderStyle != TsBorder.TsBorderStyle.NoBorder)
            {
                top = table.Format.Border.Top;
            }
            if (cellE.ColIndex == 0 && table.Format.Border.Left.BorderStyle != TsBorder.TsBorderStyle.NoBorder)
            {
                left = table.Format.Border.Left;
            }
            if (cellE.Row.Index + cellE.RowSpan == ((ElementCollection)table.Rows).Count && table.Format.Border.Bottom.BorderStyle != TsBorder.TsBorderStyle.NoBorder)
            {
                bottom = table.Format.Border.Bottom;
            }
            if (cellE.ColIndex + cellE.ColSpan == ((ElementCollection)table.Cols).Count && table.Format.Border.Right.BorderStyle != TsBorder.TsBorderStyle.NoBorder)
            {
                right = table.Format.Border.Right;
            }

            RendererFactory.TSBorderToBorder(bottom, style.Borders[BorderType.BottomBorder]);
            RendererFactory.TSBorderToBorder(top, style.Borders[BorderType.TopBorder]);
            RendererFactory.TSBorderToBorder(left, style.Borders[BorderType.LeftBorder]);
            RendererFactory.TSBorderToBorder(right, style.Borders[BorderType.RightBorder]);
            if (rng != null)
            {
                rng.SetOutlineBorder(BorderType.BottomBorder, RendererFactory.CreateCellBorderTypeFromStyleAndWidth(bottom), bottom.Color);
                rng.SetOutlineBorder(BorderType.TopBorder, RendererFactory.CreateCellBorderTypeFromStyleAndWidth(top), top.Color);
                rng.SetOutlineBorder(BorderType.LeftBorder, RendererFactory.CreateCellBorderTypeFromStyleAndWidth(left), left.Color);
                rng.SetOutlineBorder(BorderType.RightBorder, RendererFactory.CreateCellBorderTypeFromStyleAndWidth(right), right.Color);
            }
        }
    }
}
