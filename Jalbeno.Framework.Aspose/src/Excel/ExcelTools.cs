/*
 * Builds Excel workbooks with Aspose.Cells from Matrixplan data. Each matrix becomes a bordered
 * grid with labels, per-row and per-column SUM or COUNTA formulas, a grand total, a header and a
 * default footer. The instance API collects sheets in one private workbook: construct it, call the
 * generic Matrixplan2Excel once per sheet, then call Save. The static Matrixplan2Excel overload
 * builds and saves its own workbook, splitting each int[] cell into captioned sub-columns. The
 * remaining static helpers clean up sheet names, pick a save format from a file extension and
 * translate .NET format strings to Excel number formats.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Matrix;
using Jalbeno.Framework.Tools;
using Aspose.Cells;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Aspose;

namespace Jalbeno.Framework.Aspose.Excel
{
    public class ExcelTools
    {
        /// <summary>
        /// Puts the version text in the left footer section (index 0) and the page-number text in
        /// the right section (index 2), leaving the centre section untouched; both strings come
        /// from the resource file.
        /// </summary>
        public static void InsertDefaultFooter(global::Aspose.Cells.Worksheet sheet)
        {
            sheet.PageSetup.SetFooter(0, Aspose.Properties.Resources.ExcelTools_VersionFooter);
            sheet.PageSetup.SetFooter(2, Aspose.Properties.Resources.ExcelTools_PageNoFooter);
        }

        /// <summary>
        /// Shared by the instance methods; each Matrixplan2Excel call appends one sheet to it and
        /// Save writes all of them.
        /// </summary>
        private readonly Workbook workbook;

        public ExcelTools()
        {
            AsposeTools.LoadLicense();
            workbook = new Workbook();

            // A new Workbook comes with a default sheet; removing it leaves only the sheets
            // Matrixplan2Excel adds, so the first matrix lands on the first sheet.
            if (workbook.Worksheets.Count > 0)
            {
                workbook.Worksheets.RemoveAt(0);
            }
        }

        public void Save(string finename)
        {
            workbook.Save(finename);
        }

        /// <summary>
        /// Shorthand: rows and columns are labelled with ToString, values are written as they are,
        /// there are no notes, the format is "#" and nothing is hidden.
        /// </summary>
        public void Matrixplan2Excel<TRow,TCol,T>(Matrixplan<TRow, TCol, T> data, String header, String sheetname, bool alwaysSum = false)
        {
            Matrixplan2Excel(data, header, sheetname, r => r.ToString(), null, (d => d), null, "#", false, alwaysSum);
        }

        /// <summary>
        /// Layout, 0-based: the header is at row 0, column labels at row 2, and data from row 3
        /// with row labels in column 0 and values from column 1. A formula column follows the last
        /// value column and a totals row follows the last data row. When hideEmptyRowsAndCols is
        /// set, rows and columns whose values all map to default(TData) are dropped.
        /// </summary>
        public void Matrixplan2Excel<TRow, TCol, T, TData>(Matrixplan<TRow, TCol, T> data, string header, String sheetname, Func<TRow, string> rowDisplayValueDelegate,
                                                           Func<TCol, string> colDisplayValueDelegate,
                                                           Func<T, TData> dataValueDelegate, Func<T, string> noteDisplayValueDelegate, String format = "#",
                                                           bool hideEmptyRowsAndCols = false, bool alwaysSum = false, bool autoSizeCols = false,
                                                           bool autoAlignCells = false)
        {
            if (rowDisplayValueDelegate == null)
            {
                rowDisplayValueDelegate = r => r.ToString();
            }
            if (colDisplayValueDelegate == null)
            {
                colDisplayValueDelegate = c => c.ToString();
            }
            
            workbook.Worksheets.Add(GetValidSheetname(sheetname));
            // Worksheets.Add appends, so the last index is the sheet just created.
            Worksheet sheet = workbook.Worksheets[workbook.Worksheets.Count - 1];

            //Cells and worksheet Object
            Cells cells = sheet.Cells;

            int row = 2;
            int col = 1;

            // The sheet has already been added at this point, so an empty matrix still leaves an
            // empty sheet without footer in the workbook.
            if (data.NumColumns == 0 && data.NumRows == 0)
            {
                return;
            }

            string methodname;
            // SUM is used when alwaysSum is set, or when TData is a primitive type and T is not
            // char; otherwise COUNTA counts non-empty cells, which also works for text values.
            if (alwaysSum || (typeof(TData).IsPrimitive && typeof(T) != typeof(char)))
            {
                methodname = "SUM";
            }
            else
            {
                methodname = "COUNTA";
            }

            // Styles.Add returns an index. The base style has thin borders on all four sides and
            // 8-point text, and the variants below copy it before changing only what differs.
            Style style = workbook.Styles[workbook.Styles.Add()];
            style.Borders[global::Aspose.Cells.BorderType.BottomBorder].LineStyle = CellBorderType.Thin;
            style.Borders[global::Aspose.Cells.BorderType.TopBorder].LineStyle = CellBorderType.Thin;
            style.Borders[global::Aspose.Cells.BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
            style.Borders[global::Aspose.Cells.BorderType.RightBorder].LineStyle = CellBorderType.Thin;
            style.HorizontalAlignment = TextAlignmentType.Left;
            style.VerticalAlignment = TextAlignmentType.Bottom;
            style.Font.Size = 8;

            Style formatstyle = workbook.Styles[workbook.Styles.Add()];
            formatstyle.Copy(style);
            formatstyle.Custom = format;
            formatstyle.ShrinkToFit = true;

            Style rowstyle = workbook.Styles[workbook.Styles.Add()];
            rowstyle.Copy(style);
            // Column labels are drawn vertically so the 2.0-wide value columns can hold them.
            rowstyle.RotationAngle = 90;
            rowstyle.IsTextWrapped = true;

            Style labelstyle = workbook.Styles[workbook.Styles.Add()];
            labelstyle.Copy(style);

            Style sumstyle = workbook.Styles[workbook.Styles.Add()];
            sumstyle.Copy(style);

            if (autoAlignCells)
            {
                formatstyle.HorizontalAlignment = TextAlignmentType.Right;
                sumstyle.HorizontalAlignment = TextAlignmentType.Right;
                rowstyle.HorizontalAlignment = TextAlignmentType.Center;
            }

            // Styles the empty top-left corner of the label row so the grid border is closed.
            cells[row, 0].SetStyle(formatstyle);

            foreach (var ln in data.RowKeys)
            {
                if (hideEmptyRowsAndCols)
                {
                    var rowsums = data.GetRow(ln);
                    // A skipped row does not advance row, so hidden rows leave no gap.
                    if (rowsums.Count(d => !object.Equals(default(TData), dataValueDelegate(d))) == 0)
                    {
                        continue;
                    }
                }
                row++;
                col = 1;

                cells[row, 0].PutValue(rowDisplayValueDelegate(ln));
                cells[row, 0].SetStyle(labelstyle);

                foreach (var lk in data.ColumnKeys)
                {
                    if (hideEmptyRowsAndCols)
                    {
                        var colsums = data.GetColumn(lk);
                        // The same test runs again for every row and once more in the label loop
                        // below. A skipped column does not advance col, so later columns shift
                        // left while their labels and totals stay aligned with the values.
                        if (colsums.Count(d => !object.Equals(default(TData), dataValueDelegate(d))) == 0)
                        {
                            continue;
                        }
                    }
                    var val = data.GetData(ln, lk);
                    cells[row, col].PutValue(dataValueDelegate(val));
                    cells[row, col].SetStyle(formatstyle);

                    if (noteDisplayValueDelegate != null)
                    {
                        string note = noteDisplayValueDelegate(val);
                        if (!String.IsNullOrEmpty(note))
                        {
                            // Comments.Add returns the index of the new note anchored at this
                            // cell.
                            var index = sheet.Comments.Add(row, col);
                            Comment comment = sheet.Comments[index];
                            comment.Note = note;
                            comment.AutoSize = true;
                        }
                    }
                    col++;
                }
                cells[row, col].SetStyle(formatstyle);
                // R1C1 is 1-based while cells[] is 0-based. For 0-based row 3 with three value
                // columns, col is 4 here and the formula is =SUM(R4C2:R4C4), covering 0-based
                // columns 1 to 3 of that row.
                cells[row, col].R1C1Formula = String.Format("={0}(R{1}C{2}:R{1}C{3})", methodname, row + 1, 2, col);
            }

            col = 1;
            // row now points one past the last data row, which becomes the totals row.
            row++;
            foreach (var k in data.ColumnKeys)
            {
                if (hideEmptyRowsAndCols)
                {
                    var columnsums = data.GetColumn(k);
                    if (columnsums.Count(d => !object.Equals(default(TData), dataValueDelegate(d))) == 0)
                    {
                        continue;
                    }
                }
                
                // Labels are written only now, in the same column walk that decides which columns
                // survive hiding.
                cells[2, col].SetStyle(rowstyle);
                cells[2, col].PutValue(colDisplayValueDelegate(k));

                cells[row, col].SetStyle(formatstyle);
                // R4 is the first data row (0-based 3) and R{row} the last one. With data rows at
                // 0-based 3 and 4, the totals row is 5 and the formula for col 1 reads
                // =SUM(R4C2:R5C2).
                cells[row, col].R1C1Formula = String.Format("={0}(R{1}C{2}:R{3}C{2})", methodname, 4, col + 1, row);

                cells.SetColumnWidth(col, 2.0);
                col++;
            }
            // col now sits on the row-formula column, so this labels it, and the cell below at
            // column 0 labels the totals row.
            cells[2, col].PutValue(Aspose.Properties.Resources.ExcelTools_Sum);
            cells[2, col].SetStyle(sumstyle);
            cells[row, 0].PutValue(Aspose.Properties.Resources.ExcelTools_Sum);
            cells[row, 0].SetStyle(labelstyle);
            cells[row, col].SetStyle(formatstyle);
            // The grand total adds up the row-formula column, that is the per-row results rather
            // than the raw values.
            cells[row, col].R1C1Formula = String.Format("={0}(R{1}C{2}:R{3}C{2})", methodname, 4, col + 1, row);

            // Fits row 2 to the rotated labels and column 0 to the row labels.
            sheet.AutoFitRow(2);
            sheet.AutoFitColumn(0);

            if (autoSizeCols)
            {
                if (data.ColumnKeys.Count > 0)
                {
                    for (int i = 0; i < data.ColumnKeys.Count; i++)
                    {
                        // Autofits each value column, then adds 12 pixels to its fitted width;
                        // without this the value columns keep the narrow 2.0 width set above.
                        sheet.AutoFitColumn(1 + i);
                        sheet.Cells.SetColumnWidthPixel(1 + i, sheet.Cells.GetColumnWidthPixel(1 + i) + 12);
                    }
                }
            }

            //Header
            row = 0;
            // The header is written last, in a new style with no borders, so it sits above the
            // grid in row 0 with 14-point bold text.
            cells[row, 0].PutValue(header);
            Style headstyle = workbook.Styles[workbook.Styles.Add()];
            headstyle.Font.Size = 14;
            headstyle.Font.IsBold = true;

            cells[row, 0].SetStyle(headstyle);

            sheet.AutoFitRow(row);

            InsertDefaultFooter(sheet);
        }

        public void Matrixplan2Excel<TRow, TCol, T>(Matrixplan<TRow, TCol, T> data, String header, String sheetname, Func<TRow, string> rowDisplayValueDelegate)
        {
            // Values are written as they are (TData equals T), with default column labels, no
            // notes and the remaining defaults of the full overload.
            Matrixplan2Excel(data, header, sheetname, rowDisplayValueDelegate, null, t => t, null);
        }

        /// <summary>
        /// A null or empty name becomes "Tabelle1". Otherwise each of : ? [ ] / * \, which Excel
        /// rejects in sheet names, is replaced by a space, and Left(31) is applied for Excel's
        /// 31-character limit.
        /// </summary>
        public static string GetValidSheetname(string sheetname)
        {
            if(String.IsNullOrEmpty(sheetname))
                return "Tabelle1";
            return Regex.Replace(sheetname, @"[:\?\[\]/\*\\]", " ").Left(31);
        }

        /// <summary>
        /// Each matrix cell is an int[] split into s = caption.Length sub-columns, so N matrix
        /// columns span N*s value columns from column 1, with the row-sum column at N*s+1. Rows:
        /// header at 0, column keys at 2 merged across their sub-columns, captions at 3, data from
        /// 4, then a row of sub-column sums and a row of per-key totals.
        /// </summary>
        public static void Matrixplan2Excel(Matrixplan<String, String, int[]> data, string[] caption, string header, string filename)
        {
            AsposeTools.LoadLicense();
            //New workbook Object
            Workbook workbook = new Workbook();

            //Sheet 1
            Worksheet sheet = workbook.Worksheets[0];
            sheet.Name = GetValidSheetname(header);

            //Cells and worksheet Object
            Cells cells = sheet.Cells;

            int row = 0;
            //Define and Style "Header" string type cell
            cells[row, 0].PutValue(header);
            Style headstyle = workbook.Styles[workbook.Styles.Add()];
            headstyle.Font.Size = 14;
            headstyle.Font.IsBold = true;

            cells[row, 0].SetStyle(headstyle);
            // Merges the header across the first 15 columns of row 0.
            cells.Merge(row, 0, 1, 15);
            row++;
            row++;
            int col = 1;
            // row is 3, the caption row; the data loop increments before writing, so the first
            // data row is 4.
            row++;

            Style style = workbook.Styles[workbook.Styles.Add()];
            style.Borders[global::Aspose.Cells.BorderType.BottomBorder].LineStyle = CellBorderType.Thin;
            style.Borders[global::Aspose.Cells.BorderType.TopBorder].LineStyle = CellBorderType.Thin;
            style.Borders[global::Aspose.Cells.BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
            style.Borders[global::Aspose.Cells.BorderType.RightBorder].LineStyle = CellBorderType.Thin;
            style.HorizontalAlignment = TextAlignmentType.Left;
            style.VerticalAlignment = TextAlignmentType.Bottom;
            int splitcount = caption.Length;
            Style statstyle = workbook.Styles[workbook.Styles.Add()];
            statstyle.Copy(style);
            statstyle.Custom = "#";
            statstyle.Font.Size = 8;
            statstyle.ShrinkToFit = true;

            Style labelstyle = workbook.Styles[workbook.Styles.Add()];
            labelstyle.Copy(statstyle);
            labelstyle.RotationAngle = 70;

            // The rotation is set after statstyle and labelstyle were copied from this style, so
            // only the caption row styled through the range below is turned 90 degrees.
            style.RotationAngle = 90;
            var hstyle = cells.CreateRange(3, 0, 1, data.NumColumns * splitcount + 1); 
            hstyle.ApplyStyle(style, new StyleFlag() { All = true });

            foreach (var ln in data.RowKeys)
            {
                row++;
                col = 1;
                cells[row, 0].PutValue(ln);
                cells[row, 0].SetStyle(statstyle);
                cells[row, data.NumColumns * splitcount + 1].SetStyle(statstyle);
                // Column C1 holds the text label, which SUM ignores, and C{N*s+1} is 1-based, so
                // it is the last value column. With N=2 and s=3, the formula for 0-based row 4 is
                // =SUM(R5C1:R5C7).
                cells[row, data.NumColumns * splitcount + 1].R1C1Formula = "=SUM(R" + (row + 1) + "C" + 1 + ":R" + (row + 1) + "C" + (data.NumColumns * splitcount + 1) + ")";
                foreach (var lk in data.ColumnKeys)
                {
                    var s = data.GetData(ln, lk);
                    for (int j = 0; j < splitcount; j++)
                    {
                        // A missing array writes 0 into each sub-column, so the formulas still add
                        // numbers.
                        if (s != null)
                        {
                            cells[row, col + j].PutValue(s[j]);
                        }
                        else
                        {
                            cells[row, col + j].PutValue(0);
                        }
                        cells[row, col + j].SetStyle(statstyle);
                        // Must follow SetStyle, because SetLine reads the cell's current style and
                        // only adds hairlines to it.
                        SetLine(cells, row, col, j, splitcount);
                    }
                    col += splitcount;
                }
            }
            col = 1;
            row++;
            foreach (var k in data.ColumnKeys)
            {
                cells[2, col].PutValue(k);
                for (int j = 0; j < splitcount; j++)
                {
                    cells[2, col + j].SetStyle(statstyle);
                    cells[row, col + j].SetStyle(statstyle);
                    cells[row + 1, col + j].SetStyle(statstyle);

                    SetLine(cells, 3, col, j, splitcount);
                    SetLine(cells, row, col, j, splitcount);
                    SetLine(cells, row + 1, col, j, splitcount);

                    // R5 is the first data row (0-based 4), so each sub-column is summed from
                    // there down to the last data row.
                    cells[row, col + j].R1C1Formula = "=SUM(R" + (5) + "C" + (col + j + 1) + ":R" + (row) + "C" + (col + j + 1) + ")";
                    cells[3, col + j].PutValue(caption[j]);
                    cells.SetColumnWidth(col + j, 2.0);
                }
                // Total for one column key: adds its sub-columns over the data rows and is merged
                // across the group. For col 1 with s=3 this gives =SUM(R5C2:R{row}C4).
                cells[row + 1, col].R1C1Formula = "=SUM(R" + 5 + "C" + (col + 1) + ":R" + (row) + "C" + (col + splitcount) + ")";
                cells.Merge(row + 1, col, 1, splitcount);
                cells.Merge(2, col, 1, splitcount);
                cells[2, col].SetStyle(labelstyle);
                col += splitcount;
            }
            cells[row, 0].SetStyle(statstyle);
            cells[row, 0].PutValue(Aspose.Properties.Resources.ExcelTools_Sum);
            cells[row + 1, 0].SetStyle(statstyle);
            cells[row + 1, 0].PutValue(Aspose.Properties.Resources.ExcelTools_Sum);

            cells[2, data.NumColumns * splitcount + 1].SetStyle(labelstyle);
            cells[2, data.NumColumns * splitcount + 1].PutValue(Aspose.Properties.Resources.ExcelTools_Sum);
            cells[3, data.NumColumns * splitcount + 1].SetStyle(statstyle);
            cells[row, data.NumColumns * splitcount + 1].SetStyle(statstyle);
            // Grand total over all values of every data row; the label column is included in the
            // range but ignored by SUM.
            cells[row + 1, data.NumColumns * splitcount + 1].R1C1Formula = "=SUM(R" + (5) + "C" + (1) + ":R" + (row) + "C" + (data.NumColumns * splitcount + 1) + ")";
            cells[row + 1, data.NumColumns * splitcount + 1].SetStyle(statstyle);


            sheet.AutoFitColumn(0);
            sheet.AutoFitRow(2);
            sheet.AutoFitRow(3);

            InsertDefaultFooter(sheet);

            workbook.Save(filename);
        }

        /// <summary>
        /// Sets hairline borders on sub-column i of a group of colcount. The first gets a hairline
        /// right border, the last a hairline left border, and the ones between get both, while the
        /// other sides keep their existing borders. For colcount 3: i=0 right, i=1 both, i=2 left.
        /// </summary>
        private static void SetLine(Cells cells, int row, int col, int i, int colcount)
        {
            var style = cells[row, col + i].GetStyle();

            if (i == 0)
            {
                style.Borders[global::Aspose.Cells.BorderType.RightBorder].LineStyle = CellBorderType.Hair;
            }
            else if (i + 1 == colcount)
            {
                style.Borders[global::Aspose.Cells.BorderType.LeftBorder].LineStyle = CellBorderType.Hair;
            }
            else
            {
                style.Borders[global::Aspose.Cells.BorderType.LeftBorder].LineStyle = CellBorderType.Hair;
                style.Borders[global::Aspose.Cells.BorderType.RightBorder].LineStyle = CellBorderType.Hair;
            }

            cells[row, col + i].SetStyle(style);
        }

        /// <summary>
        /// Returns the first FileFormatType whose listed text ends with extension, compared
        /// case-insensitively; when nothing matches, the result is Excel97To2003.
        /// </summary>
        public static FileFormatType GetFormatByExtension(string extension)
        {
            IList<KeyValuePair<FileFormatType, string>> types = ts_Tools.EnumToList<FileFormatType>();
            foreach (var type in types)
            {
                if (type.Value.ToUpper().EndsWith(extension.ToUpper()))
                {
                    return type.Key;
                }
                // Reached only when the entry just tested did not match; an extension of exactly
                // "xls" then yields Excel97To2003 without checking the remaining entries.
                if (extension == "xls")
                {
                    return FileFormatType.Excel97To2003;
                }
            }

            return FileFormatType.Excel97To2003;
        }

        /// <summary>
        /// DateTime cells go through ts_DateTime.GetPattern. N0, N1, N2 and C are matched
        /// case-insensitively, so "n2" gives "#,##0.00". Any other format is returned unchanged,
        /// and a null or empty format yields an empty string.
        /// </summary>
        public static string DotNetFormatToExcelFormat(CellElement cellE)
        {
            string format = cellE.FormatString;

            if (!String.IsNullOrEmpty(format))
            {
                if (cellE.Type == typeof (DateTime))
                {
                    return ts_DateTime.GetPattern(cellE.FormatString);
                }
                if (format.ToUpper() == "N2")
                {
                    return "#,##0.00";
                }
                if (format.ToUpper() == "N1")
                {
                    return "#,##0.0";
                }
                if (format.ToUpper() == "N0")
                {
                    return "#,##0";
                }
                if (format.ToUpper() == "C")
                {
                    // The currency symbol comes from the calling thread's culture at call time, so
                    // the same cell exports differently under different cultures.
                    return "#,##0.00 " + Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol;
                }
                return format;
            }
            return String.Empty;
        }
    }
}
