/*
 * Converts a Windows Forms image into a WPF BitmapSource by writing it to memory as PNG and
 * decoding it again.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;

namespace Jalbeno.Framework.Wpf
{
    /// <summary>Windows Forms images for WPF.</summary>
    public static class ImageExtensions
    {
        /// <summary>The image as a frozen WPF bitmap; null for no image.</summary>
        public static BitmapSource ToWpfBitmap(this Image image)
        {
            if (image == null)
            {
                return null;
            }
            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                // The stream must be rewound after saving, or the decoder would start reading at
                // the end.
                stream.Position = 0;
                var bitmap = new BitmapImage();
                bitmap.BeginInit();
                // OnLoad makes EndInit read the whole stream, so the bitmap stays valid after the
                // using block disposes the stream.
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.StreamSource = stream;
                bitmap.EndInit();
                // Freezing makes the bitmap read-only, so it can be used from threads other than
                // the one that created it.
                bitmap.Freeze();
                return bitmap;
            }
        }
    }
}
