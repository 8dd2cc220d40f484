// Stand-in for Aspose.Words (not to be had): the picture of an image shape (kept as PNG bytes).
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Aspose.Words.Drawing
{
    public class ImageData
    {
        public byte[] ImageBytes { get; set; }

        public bool HasImage
        {
            get { return ImageBytes != null && ImageBytes.Length > 0; }
        }

        public void SetImage(Image image)
        {
            using (var ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Png);
                ImageBytes = ms.ToArray();
            }
        }
    }
}
