/*
 * Builds a Cursor from an image by drawing it into a 32 x 32 ARGB bitmap and writing that bitmap
 * as cursor file bytes into a memory stream with the given hot spot. The Cursor is then loaded
 * from that stream. Transparent pixels of the image also become transparent in the mask.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace Jalbeno.Core.Forms
{
    /// <summary>Cursors made from images.</summary>
    public static class CursorTool
    {
        /// <summary>A cursor showing the image (at most 32 x 32 pixels) whose click point is (hotSpotX, hotSpotY).</summary>
        public static Cursor CreateCursor(Image image, int hotSpotX, int hotSpotY)
        {
            const int size = 32;
            using (var bitmap = new Bitmap(size, size, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.DrawImage(image, 0, 0, System.Math.Min(size, image.Width), System.Math.Min(size, image.Height));
                // A .cur file: header, one directory entry, a 32-bit DIB (rows bottom up) and its AND mask.
                var stream = new MemoryStream();
                var w = new BinaryWriter(stream);
                int maskBytes = size * 4;
                // For 32 pixels, the mask has 32 rows of 4 bytes, 128 bytes, and the DIB is 40 +
                // 4096 + 128 = 4264 bytes.
                int dibSize = 40 + size * size * 4 + maskBytes;
                w.Write((short)0); w.Write((short)2); w.Write((short)1);
                w.Write((byte)size); w.Write((byte)size); w.Write((byte)0); w.Write((byte)0);
                w.Write((short)hotSpotX); w.Write((short)hotSpotY); w.Write(dibSize); w.Write(22);
                w.Write(40); w.Write(size); w.Write(size * 2); w.Write((short)1); w.Write((short)32);
                w.Write(0); w.Write(size * size * 4); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
                for (int y = size - 1; y >= 0; y--)
                    for (int x = 0; x < size; x++)
                        w.Write(bitmap.GetPixel(x, y).ToArgb());
                for (int y = size - 1; y >= 0; y--)
                    for (int b = 0; b < 4; b++)
                    {
                        int bits = 0;
                        for (int x = 0; x < 8; x++)
                            if (bitmap.GetPixel(b * 8 + x, y).A == 0)
                                bits |= 0x80 >> x;
                        w.Write((byte)bits);
                    }
                // The stream is rewound so the Cursor constructor reads the file from its start.
                stream.Position = 0;
                return new Cursor(stream);
            }
        }
    }
}
