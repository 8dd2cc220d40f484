// Stand-in for C1.C1Preview.C1PrintDocument (ComponentOne C1Preview, not served): the export of the
// generated pages into a PDF file (written with PDFsharp), one PDF page per page.
using System.Drawing;
using C1.C1Preview.Export;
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
    }
}
