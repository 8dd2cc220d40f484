/*
 * Checks that the document exporters write a document's text and tables into Word and Excel files,
 * by saving a document built in memory and reading the result back with the Open XML SDK or
 * ClosedXML. Each test builds its own document, except the two text tests, which share the one
 * from Sample. Each test saves to a temporary file, asserts on the file, and deletes the file. The
 * palette test saves to a memory stream instead and only expects the export to throw.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using DocumentFormat.OpenXml.Packaging;
using Jalbeno.Framework.Aspose.Excel.TsDocumentExporter;
using Jalbeno.Framework.Aspose.Word.TsDocumentExporter;
using Jalbeno.Framework.Document;
using Xunit;

namespace Jalbeno.Tests.Aspose
{
    public class TsDocumentExportTests
    {
        /// <summary>
        /// Builds a text element followed by a two-column table with rows of two cells each. The
        /// first row holds the column titles and the second holds data. The Word and Excel tests
        /// both rely on this order to find the text before the table.
        /// </summary>
        private static TsDocument Sample()
        {
            var doc = new TsDocument();
            doc.Elements.Add(new TextElement(doc) { Text = "Spielplan Mai" });
            var table = new TableElement(doc, 2);
            // Gives every cell edge of the table a thin black single line, so the export has table
            // borders to write.
            table.Format.Border.SetForAll(TsBorder.TsBorderStyle.Single, Color.Black, 0.2);
            var rows = table.AddNewRows(2);
            rows[0].Cells[0].Text = "Titel";
            rows[0].Cells[1].Text = "Datum";
            rows[1].Cells[0].Text = "Carmen";
            rows[1].Cells[1].Text = "12.05.";
            doc.Elements.Add(table);
            return doc;
        }

        [Fact]
        public void Docx_HoldsTextAndTable()
        {
            string path = TestFiles.TempFile("docx");
            new TsDocumentToDocxExporter().Save(Sample(), path);

            // Opened read-only; the using block closes the package before the file is deleted.
            using (var word = WordprocessingDocument.Open(path, false))
            {
                var body = word.MainDocumentPart.Document.Body;
                Assert.Contains("Spielplan Mai", body.InnerText);
                // Single fails if the exporter wrote no table or more than one, so a table split
                // or doubled by the export is caught here.
                var table = body.Descendants<DocumentFormat.OpenXml.Wordprocessing.Table>().Single();
                // Collects the cells in document order, row by row, so the comparison checks both
                // the texts and their positions.
                var cells = table.Descendants<DocumentFormat.OpenXml.Wordprocessing.TableCell>().Select(c => c.InnerText).ToList();
                Assert.Equal(new[] { "Titel", "Datum", "Carmen", "12.05." }, cells);
                // Each validation error becomes its description plus its XPath, so a failing run
                // names every schema error and where it sits.
                Assert.Empty(new DocumentFormat.OpenXml.Validation.OpenXmlValidator().Validate(word).Select(e => e.Description + " @ " + e.Path.XPath));
            }
            File.Delete(path);
        }

        [Fact]
        public void Xlsx_HoldsTextAndTableBelowIt()
        {
            string path = TestFiles.TempFile("xlsx");
            new TsDocumentToXlsxExporter().Save(Sample(), path);

            using (var workbook = new XLWorkbook(path))
            {
                var sheet = workbook.Worksheet(1);
                // The text element takes row 1, so the table starts in row 2: the title row in row
                // 2 and the data row in row 3.
                Assert.Equal("Spielplan Mai", sheet.Cell(1, 1).GetString());
                Assert.Equal("Titel", sheet.Cell(2, 1).GetString());
                Assert.Equal("Carmen", sheet.Cell(3, 1).GetString());
                Assert.Equal("12.05.", sheet.Cell(3, 2).GetString());
            }
            File.Delete(path);
        }

        [Fact]
        public void Xlsx_SumColumnGetsSumFormulaUnderTheTable()
        {
            var doc = new TsDocument();
            var table = new TableElement(doc, 2);
            // Column 1 gets a total and column 0 gets the label for the total row. There is no
            // text element, so the table starts in row 1.
            table.Cols[1].WithSum = true;
            table.Cols[0].SumHeader = "Summe";
            var rows = table.AddNewRows(2);
            rows[0].Cells[0].Text = "Carmen";
            rows[0].Cells[1].Value = 2;
            rows[1].Cells[0].Text = "Tosca";
            rows[1].Cells[1].Value = 3;
            doc.Elements.Add(table);
            string path = TestFiles.TempFile("xlsx");
            new TsDocumentToXlsxExporter().Save(doc, path);

            using (var workbook = new XLWorkbook(path))
            {
                var sheet = workbook.Worksheet(1);
                // The numeric value 2 must arrive as a number, since GetDouble reads the cell's
                // value and not its display text.
                Assert.Equal(2, sheet.Cell(1, 2).GetDouble());
                Assert.Equal("Summe", sheet.Cell(3, 1).GetString());
                // Rows 1 and 2 hold the data, so the total row is row 3 and its formula covers
                // exactly B1:B2.
                Assert.Equal("SUM(B1:B2)", sheet.Cell(3, 2).FormulaA1);
            }
            // The total row exists only in the file: the export must not add rows to the table it
            // is given.
            Assert.Equal(2, table.Rows.Count);
            File.Delete(path);
        }

        [Fact]
        public void Docx_CellSpanningTwoRowsIsMergedVertically()
        {
            var doc = new TsDocument();
            var table = new TableElement(doc, 2);
            var rows = table.AddNewRows(2);
            rows[0].Cells[0].Text = "Carmen";
            rows[0].Cells[0].RowSpan = 2;
            rows[0].Cells[1].Text = "Mai";
            rows[1].Cells[1].Text = "Juni";
            doc.Elements.Add(table);
            string path = TestFiles.TempFile("docx");
            new TsDocumentToDocxExporter().Save(doc, path);

            using (var word = WordprocessingDocument.Open(path, false))
            {
                // Takes the first cell of each row. If either cell lacks a vertical-merge
                // property, this chain throws instead of reaching the assertion.
                var merges = word.MainDocumentPart.Document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.TableRow>()
                    .Select(r => r.Elements<DocumentFormat.OpenXml.Wordprocessing.TableCell>().First().TableCellProperties.VerticalMerge.Val.Value).ToList();
                Assert.Equal(new[] { DocumentFormat.OpenXml.Wordprocessing.MergedCellValues.Restart, DocumentFormat.OpenXml.Wordprocessing.MergedCellValues.Continue }, merges);
            }
            File.Delete(path);
        }

        [Fact]
        public void Xlsx_MoreColorsThanThePaletteHolds_StopsTheExport()
        {
            var doc = new TsDocument();
            var table = new TableElement(doc, 1);
            // FromArgb with three arguments sets red, green and blue, so blue values 3 to 62 give
            // 60 distinct opaque colours, one per row.
            for (int i = 0; i < 60; i++)
                table.AddNewRow().Cells[0].Format.BackColor = Color.FromArgb(1, 2, 3 + i);
            doc.Elements.Add(table);

            // Saves to a memory stream, so no file is left behind. Assert.Throws requires exactly
            // ApplicationException, not a derived type.
            Assert.Throws<System.ApplicationException>(() => new TsDocumentToXlsxExporter().Save(doc, new MemoryStream()));
        }
    }
}
