using System;
using Aspose.Words.MailMerging;

namespace Jalbeno.Framework.Aspose.Word
{
    /// <summary>
    /// Klasse für Dynamische IFieldMergingCallback. 
    /// </summary>
    public class DynamicFieldMergingCallback : IFieldMergingCallback
    {
        /// <summary>
        /// Gets or sets the field merging callback.
        /// </summary>
        /// <value>
        /// The field merging callback.
        /// </value>
        public Action<FieldMergingArgs> FieldMergingCallback { get; set; }

        /// <summary>
        /// Gets or sets the image field merging callback.
        /// </summary>
        /// <value>
        /// The image field merging callback.
        /// </value>
        public Action<ImageFieldMergingArgs> ImageFieldMergingCallback { get; set; }

        /// <summary>
        /// Given a field to be merged into the document, this method specifies data to replace the field or aspects of the field with.
        /// </summary>
        /// <param name="args">The field.</param>
        public void FieldMerging(FieldMergingArgs args)
        {
            // Either callback may be left unset, and the matching merge event then does nothing.
            if (FieldMergingCallback != null)
                FieldMergingCallback(args);
        }

        /// <summary>
        /// Given an image and its field to be merged into the document, this method specifies the image data to insert into the document.
        /// </summary>
        /// <param name="args">Das ImageFieldMergingArgs-Objekt</param>
        public void ImageFieldMerging(ImageFieldMergingArgs args)
        {
            // The image callback is checked on its own, so text and image merging can be handled
            // independently.
            if (this.ImageFieldMergingCallback != null)
                this.ImageFieldMergingCallback(args);
        }
    }
}
