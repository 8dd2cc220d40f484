// Stand-in for Aspose.Words (not to be had): a plain picture of the first page: the text of the
// paragraphs and table rows drawn line by line with System.Drawing.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Aspose.Words.Io
{
    internal static class ImageWriter
    {
        public static void Write(Document doc, Stream stream, SaveFormat format)
        {
            PageSetup ps = doc.FirstSection.PageSetup;
            using (var bitmap = new Bitmap((int)(ps.PageWidth * 96 / 72), (int)(ps.PageHeight * 96 / 72)))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (var font = new System.Drawing.Font(FontFamily.GenericSansSerif, 10))
            {
                g.Clear(Color.White);
                float y = (float)(ps.TopMargin * 96 / 72), x = (float)(ps.LeftMargin * 96 / 72);
                foreach (var block in PlainText.Blocks(doc))
                {
                    if (y > bitmap.Height) break;
                    g.DrawString(string.Join("    ", block), font, Brushes.Black, x, y);
                    y += font.GetHeight(g) * 1.2f;
                }
                ImageFormat imageFormat = format == SaveFormat.Jpeg ? ImageFormat.Jpeg : format == SaveFormat.Bmp ? ImageFormat.Bmp : format == SaveFormat.Gif ? ImageFormat.Gif : format == SaveFormat.Tiff ? ImageFormat.Tiff : ImageFormat.Png;
                bitmap.Save(stream, imageFormat);
            }
        }
    }
}
