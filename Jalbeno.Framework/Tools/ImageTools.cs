/*
 * Computes target sizes for images and draws an image into a new bitmap of a given size.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Jalbeno.Framework.Tools
{
    /// <summary>Image sizing.</summary>
    public static partial class ImageTools
    {
        /// <summary>The size that fits into the box; with keepRatio the image's side ratio is kept.</summary>
        public static Size CalculateNewSize(Size original, Size box, bool keepRatio)
        {
            // Without keepRatio, or for an original with a zero or negative side, the box itself
            // is the result.
            if (!keepRatio || original.Width <= 0 || original.Height <= 0)
                return box;
            // The smaller scale factor fits both sides. Example: 400x200 into 100x100 gives
            // min(0.25, 0.5) = 0.25, so the result is 100x50.
            double ratio = Math.Min((double)box.Width / original.Width, (double)box.Height / original.Height);
            // Truncation could give a zero side; for example 1000x1 into 100x100 gives 100x0,
            // which becomes 100x1.
            return new Size(Math.Max(1, (int)(original.Width * ratio)), Math.Max(1, (int)(original.Height * ratio)));
        }

        public static Image ResizeImage(Image image, Size size)
        {
            // Sides below 1 are raised to 1, since a Bitmap needs positive sizes. The caller owns
            // and disposes the returned bitmap.
            var result = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
            using (Graphics g = Graphics.FromImage(result))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, 0, 0, result.Width, result.Height);
            }
            return result;
        }
    }
}
