// Stand-in for Aspose.Cells (not to be had): picks the writer of a save format. The .xlsx kinds
// (and .xls, written as the same package) go through ClosedXML, .pdf through PDFsharp; .ods is a
// plain OpenDocument table, .csv/.txt/.xps/.html plain tab- or comma-separated text.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;
using ClosedXML.Excel;

namespace Aspose.Cells.Io
{
    internal static class WorkbookWriter
    {
        public static SaveFormat FormatFromExtension(string extension)
        {
            switch ((extension ?? string.Empty).TrimStart('.').ToLowerInvariant())
            {
                case "xls":
                // Unlike Aspose.Cells, which writes the binary BIFF format for Excel97To2003, this
                // format is saved through ClosedXML as an .xlsx package.
                case "xlt": return SaveFormat.Excel97To2003;
                case "xlsm": return SaveFormat.Xlsm;
                case "xltx": return SaveFormat.Xltx;
                case "xltm": return SaveFormat.Xltm;
                case "pdf": return SaveFormat.Pdf;
                case "ods": return SaveFormat.Ods;
                case "csv": return SaveFormat.Csv;
                case "txt": return SaveFormat.TabDelimited;
                default: return SaveFormat.Xlsx;
            }
        }

        public static void Write(Workbook workbook, Stream stream, SaveFormat format)
        {
            // Unlike Aspose.Cells, which keeps text boxes as drawing shapes and leaves cell values
            // alone, saving here writes each box's text into its anchor cell, so the workbook's
            // cell contents change on every save.
            PlaceTextBoxes(workbook);
            workbook.Xl.Properties.Created = workbook.BuiltInDocumentProperties.CreatedTime;
            switch (format)
            {
                case SaveFormat.Pdf:
                    PdfWriter.Write(workbook, stream);
                    break;
                case SaveFormat.Ods:
                    WriteOds(workbook, stream);
                    break;
                case SaveFormat.Csv:
                case SaveFormat.TabDelimited:
                // Unlike Aspose.Cells, which writes real XPS and HTML documents, these two formats
                // come out as the same tab-separated text as TabDelimited.
                case SaveFormat.Xps:
                case SaveFormat.Html:
                    var text = new StringBuilder();
                    // CSV cells are joined with a semicolon here, while Aspose.Cells separates CSV
                    // fields with a comma by default.
                    foreach (IXLWorksheet ws in workbook.Xl.Worksheets)
                        foreach (var row in Rows(ws))
                            text.AppendLine(string.Join(format == SaveFormat.Csv ? ";" : "\t", row));
                    var bytes = Encoding.UTF8.GetBytes(text.ToString());
                    stream.Write(bytes, 0, bytes.Length);
                    break;
                default:
                    using (var ms = new MemoryStream())
                    {
                        workbook.Xl.SaveAs(ms);
                        ms.Position = 0;
                        ms.CopyTo(stream);
                    }
                    break;
            }
        }

        /// <summary>The text of each box goes into its anchor cell (ClosedXML writes no shapes).</summary>
        private static void PlaceTextBoxes(Workbook workbook)
        {
            foreach (Worksheet sheet in workbook.Worksheets)
                foreach (Drawing.TextBox box in sheet.TextBoxes)
                {
                    if (string.IsNullOrEmpty(box.Text))
                        continue;
                    string current = box.Anchor.Xl.GetString();
                    if (!current.Contains(box.Text))
                        box.Anchor.PutValue(string.IsNullOrEmpty(current) ? box.Text : current + "\n" + box.Text);
                }
        }

        /// <summary>The formatted texts of the used cells, row by row.</summary>
        internal static string[][] Rows(IXLWorksheet ws)
        {
            var used = ws.RangeUsed();
            if (used == null)
                return new string[0][];
            int lastRow = used.LastRow().RowNumber(), lastColumn = used.LastColumn().ColumnNumber();
            return Enumerable.Range(1, lastRow).Select(r => Enumerable.Range(1, lastColumn).Select(c => ws.Cell(r, c).GetFormattedString()).ToArray()).ToArray();
        }

        private static void WriteOds(Workbook workbook, Stream stream)
        {
            using (var ms = new MemoryStream())
            {
                using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                {
                    Entry(zip, "mimetype", "application/vnd.oasis.opendocument.spreadsheet", CompressionLevel.NoCompression);
                    Entry(zip, "META-INF/manifest.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><manifest:manifest xmlns:manifest=\"urn:oasis:names:tc:opendocument:xmlns:manifest:1.0\" manifest:version=\"1.2\"><manifest:file-entry manifest:full-path=\"/\" manifest:media-type=\"application/vnd.oasis.opendocument.spreadsheet\"/><manifest:file-entry manifest:full-path=\"content.xml\" manifest:media-type=\"text/xml\"/></manifest:manifest>", CompressionLevel.Optimal);
                    var sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><office:document-content xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\" xmlns:table=\"urn:oasis:names:tc:opendocument:xmlns:table:1.0\" office:version=\"1.2\"><office:body><office:spreadsheet>");
                    foreach (IXLWorksheet ws in workbook.Xl.Worksheets)
                    {
                        sb.Append("<table:table table:name=\"").Append(SecurityElement.Escape(ws.Name)).Append("\">");
                        foreach (var row in Rows(ws))
                            sb.Append("<table:table-row>").Append(string.Concat(row.Select(c => "<table:table-cell><text:p>" + SecurityElement.Escape(c) + "</text:p></table:table-cell>"))).Append("</table:table-row>");
                        sb.Append("</table:table>");
                    }
                    sb.Append("</office:spreadsheet></office:body></office:document-content>");
                    Entry(zip, "content.xml", sb.ToString(), CompressionLevel.Optimal);
                }
                ms.Position = 0;
                ms.CopyTo(stream);
            }
        }

        private static void Entry(ZipArchive zip, string name, string content, CompressionLevel level)
        {
            using (var writer = new StreamWriter(zip.CreateEntry(name, level).Open(), new UTF8Encoding(false)))
                writer.Write(content);
        }
    }
}
