// Stand-in for Aspose.Cells (not to be had): a plain PDF of the used cells of each sheet through
// PDFsharp: column widths and row heights, text, fills, bold and borders; pages break by rows.
using System;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Aspose.Cells.Io
{
    internal static class PdfWriter
    {
        public static void Write(Workbook workbook, Stream stream)
        {
            Aspose.Words.Io.PdfFontResolver.Install();
            var pdf = new PdfDocument();
            // Streams stay uncompressed: PDFsharp's compressed streams come out with a wrong
            // checksum under Mono.
            pdf.Options.NoCompression = true;
            pdf.Options.CompressContentStreams = false;
            foreach (IXLWorksheet ws in workbook.Xl.Worksheets)
            {
                bool landscape = ws.PageSetup.PageOrientation == XLPageOrientation.Landscape;
                double pageWidth = landscape ? 841.9 : 595.3, pageHeight = landscape ? 595.3 : 841.9, margin = 36;
                var used = ws.RangeUsed();
                int lastRow = used == null ? 0 : used.LastRow().RowNumber(), lastColumn = used == null ? 0 : used.LastColumn().ColumnNumber();
                PdfPage page = null;
                XGraphics g = null;
                double y = pageHeight;
                for (int r = 1; r <= Math.Max(1, lastRow); r++)
                {
                    double height = ws.Row(r).Height;
                    if (page == null || y + height > pageHeight - margin)
                    {
                        if (g != null) g.Dispose();
                        page = pdf.AddPage();
                        page.Width = XUnit.FromPoint(pageWidth);
                        page.Height = XUnit.FromPoint(pageHeight);
                        g = XGraphics.FromPdfPage(page);
                        y = margin;
                    }
                    double x = margin;
                    // Columns never break onto further pages, so a sheet wider than the page runs
                    // off its right edge, and merged cells draw as separate cells. Aspose.Cells
                    // paginates columns too and draws merged areas as one.
                    for (int c = 1; c <= lastColumn; c++)
                    {
                        double width = (ws.Column(c).Width * 7 + 5) * 0.75;
                        IXLCell cell = ws.Cell(r, c);
                        IXLStyle style = cell.Style;
                        if (style.Fill.PatternType == XLFillPatternValues.Solid && style.Fill.BackgroundColor.ColorType == XLColorType.Color)
                            g.DrawRectangle(new XSolidBrush(XColor.FromArgb(style.Fill.BackgroundColor.Color.ToArgb())), x, y, width, height);
                        string text = cell.GetFormattedString();
                        if (text.Length > 0)
                        {
                            // Only bold carries over. Italic, underline and text wrapping are
                            // dropped, and line breaks become spaces on one line, whereas
                            // Aspose.Cells keeps them in its PDF output.
                            var font = new XFont(style.Font.FontName ?? "Arial", style.Font.FontSize > 0 ? style.Font.FontSize : 10, style.Font.Bold ? XFontStyleEx.Bold : XFontStyleEx.Regular);
                            var color = style.Font.FontColor.ColorType == XLColorType.Color ? XColor.FromArgb(style.Font.FontColor.Color.ToArgb()) : XColors.Black;
                            g.DrawString(text.Replace('\n', ' '), font, new XSolidBrush(color), new XRect(x + 1, y, Math.Max(1, width - 2), height), XStringFormats.CenterLeft);
                        }
                        DrawBorder(g, style.Border.TopBorder, x, y, x + width, y);
                        DrawBorder(g, style.Border.BottomBorder, x, y + height, x + width, y + height);
                        DrawBorder(g, style.Border.LeftBorder, x, y, x, y + height);
                        DrawBorder(g, style.Border.RightBorder, x + width, y, x + width, y + height);
                        x += width;
                    }
                    y += height;
                }
                if (g != null) g.Dispose();
            }
            if (pdf.PageCount == 0)
                pdf.AddPage();
            pdf.Save(stream, false);
        }

        private static void DrawBorder(XGraphics g, XLBorderStyleValues style, double x1, double y1, double x2, double y2)
        {
            if (style == XLBorderStyleValues.None)
                return;
            double width = style == XLBorderStyleValues.Thick ? 1.5 : style == XLBorderStyleValues.Medium ? 1 : 0.5;
            g.DrawLine(new XPen(XColors.Black, width), x1, y1, x2, y2);
        }
    }
}
