// Stand-in for C1.C1Preview.C1PrintDocument (ComponentOne C1Preview, not served): the export of the
// generated pages into a PDF file (written with PDFsharp), one PDF page of the page's size per page, a text wrapped in its width.
using System.Drawing;
using System.Linq;
using C1.C1Preview.Export;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace C1.C1Preview
{
    public partial class C1PrintDocument
    {
        /// <summary>
        /// This always writes a PDF of every page and shows no options, ignoring exportProvider,
        /// range and showOptions, unlike C1Preview, which exports in the provider's format, limits
        /// output to the range and can show an options dialog.
        /// </summary>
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
                    pdfPage.Width = XUnit.FromPoint(PageLayout.PageSettings.Width.Points);
                    pdfPage.Height = XUnit.FromPoint(PageLayout.PageSettings.Height.Points);
                    RectangleF bounds = PageLayout.PageSettings.Bounds(72);
                    using (XGraphics g = XGraphics.FromPdfPage(pdfPage))
                    {
                        double y = bounds.Top;
                        foreach (var line in PageText.Lines(page, Style.Font, pages.Count, bounds.Width))
                        {
                            double height = 0;
                            foreach (PageText.Cell cell in line)
                            {
                                XFont font = new XFont("Arial", cell.Font.SizeInPoints, cell.Font.Bold ? XFontStyleEx.Bold : XFontStyleEx.Regular);
                                string[] texts = PageText.Wrap(cell.Text, cell.Width, text => g.MeasureString(text, font).Width).ToArray();
                                for (int i = 0; i < texts.Length; i++)
                                {
                                    g.DrawString(texts[i], font, XBrushes.Black, new XRect(bounds.Left + cell.Left, y + i * font.Height, cell.Width, font.Height), XStringFormats.TopLeft);
                                }
                                height = System.Math.Max(height, texts.Length * font.Height);
                            }
                            y += height;
                        }
                    }
                }
                pdf.Save(fileName);
            }
        }
    }
}
