// Stand-in for C1.C1Preview.C1PrintDocument (ComponentOne C1Preview, not served): the export of the
// generated pages into a PDF file (written with PDFsharp), one PDF page per page, or into a Word file
// (DOCX, written with the Open XML SDK), a paragraph per line and a page break between the pages.
using System.Drawing;
using System.Linq;
using C1.C1Preview.Export;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace C1.C1Preview
{
    public partial class C1PrintDocument
    {
        public void Export(string fileName, ExportProvider exportProvider, OutputRange range, bool showOptions)
        {
            if (pages.Count == 0)
            {
                Generate();
            }
            if (exportProvider == ExportProviders.DocxExportProvider)
            {
                ExportDocx(fileName);
                return;
            }
            global::Aspose.Words.Io.PdfFontResolver.Install();
            using (PdfDocument pdf = new PdfDocument())
            {
                foreach (Page page in pages)
                {
                    PdfPage pdfPage = pdf.AddPage();
                    using (XGraphics g = XGraphics.FromPdfPage(pdfPage))
                    {
                        double y = 40;
                        foreach (var line in PageText.Lines(page, Style.Font, pages.Count))
                        {
                            XFont font = new XFont("Arial", line.Value.SizeInPoints, line.Value.Bold ? XFontStyleEx.Bold : XFontStyleEx.Regular);
                            string[] cells = line.Key.Split('\t');
                            double width = (pdfPage.Width.Point - 80) / cells.Length;
                            for (int i = 0; i < cells.Length; i++)
                            {
                                g.DrawString(cells[i], font, XBrushes.Black, new XRect(40 + i * width, y, width, font.Height), XStringFormats.TopLeft);
                            }
                            y += font.Height;
                        }
                    }
                }
                pdf.Save(fileName);
            }
        }

        private void ExportDocx(string fileName)
        {
            using (WordprocessingDocument docx = WordprocessingDocument.Create(fileName, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                var body = new W.Body();
                for (int i = 0; i < pages.Count; i++)
                {
                    if (i > 0)
                        body.Append(new W.Paragraph(new W.Run(new W.Break { Type = W.BreakValues.Page })));
                    body.Append(PageText.Lines(pages[i], Style.Font, pages.Count).Select(line => new W.Paragraph(new W.Run(line.Key.Split('\t').SelectMany((cell, c) =>
                        new DocumentFormat.OpenXml.OpenXmlElement[] { c == 0 ? null : new W.TabChar(), new W.Text(cell) { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve } }.Where(e => e != null))))));
                }
                docx.AddMainDocumentPart().Document = new W.Document(body);
            }
        }
    }
}
