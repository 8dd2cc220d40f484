using System.Drawing;

namespace Jalbeno.Framework.Aspose.Word
{
    /// <summary>
    /// Klasse speichert Bilddaten für den ImageMergeDecorator.
    /// </summary>
    public class ImageMergingData
    {
        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>
        /// The image.
        /// </value>
        public Image Image { get; set; }

        /// <summary>
        /// Gets or sets the width of the image.
        /// </summary>
        /// <value>
        /// The width of the image.
        /// </value>
        public double ImageWidth { get; set; }

        /// <summary>
        /// Gets or sets the height of the image.
        /// </summary>
        /// <value>
        /// The height of the image.
        /// </value>
        public double ImageHeight { get; set; }
    }
}
