using Aspose.Words.Fields;
using Aspose.Words.MailMerging;
using System.Drawing;
using Jalbeno.Framework.FieldConverter;
using Field = Jalbeno.Framework.FieldConverter.Field;

namespace Jalbeno.Framework.Aspose.Word
{
    /// <summary>
    /// Callback für Bilder - rechnet Bilder aus einem byte[] in ein Image-Objekt um
    /// </summary>
    public class ImageFieldMergingCallback : IFieldMergingCallback
    {
        /// <summary>
        /// The image converter
        /// </summary>
        private static readonly ImageConverter ImageConverter = new ImageConverter();

        /// <summary>
        /// The m_parser
        /// </summary>
        private readonly FieldParser m_parser;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageFieldMergingCallback"/> class.
        /// </summary>
        public ImageFieldMergingCallback()
        {
            // IgnoreBadFormat lets field names that are not in the parser's bracket format still
            // be parsed instead of failing the merge.
            m_parser = new FieldParser { IgnoreBadFormat = true };
        }

        /// <summary>
        /// Given a field to be merged into the document, this method specifies data to replace the field or aspects of the field with.
        /// </summary>
        /// <param name="args">The field.</param>
        public void FieldMerging(FieldMergingArgs args)
        {
        }

        /// <summary>
        /// Given an image and its field to be merged into the document, this method specifies the image data to insert into the document.
        /// </summary>
        /// <param name="args">Das ImageFieldMergingArgs-Objekt</param>
        public void ImageFieldMerging(ImageFieldMergingArgs args)
        {
            //Ausgabe der Felder und der zugehörigen Parameter
            var field = GetField(args.FieldName);
            // Fields the parser cannot turn into a Field are left untouched for the library's
            // default image handling.
            if (field == null)
                return;

            //Wenn das Bild nicht in den Parametern angegeben wird, Feld entfernen
            if (args.FieldValue == null)
            {
                // With no value, the merge field is removed so no empty field code remains in the
                // output.
                args.Field.Remove();
                return;
            }

            //Einstellungen für Feld auslesen
            var parameters = GetImageFieldMergingParameter(field.Properties);
            //Wenn kein Bild angegeben ist, Feld entfernen
            var image = GetImage(args);
            // Values that are neither byte[] nor Image also end here and remove the field.
            if (image == null)
            {
                args.Field.Remove();
                return;
            }

            //Bild transformieren
            var newImageMergingData = WordTools.TransformImage(args.Field, image, parameters.Width, parameters.Height, !parameters.ChangeRatio, parameters.NoShrink);

            // When TransformImage returns null, args keeps its original state and the library
            // inserts the field value with its own sizing.
            if (newImageMergingData != null)
            {
                args.Image = newImageMergingData.Image;
                // Width and height are given in points, matching the ImageMergingData values from
                // TransformImage.
                args.ImageWidth = new MergeFieldImageDimension(newImageMergingData.ImageWidth, MergeFieldImageDimensionUnit.Point);
                args.ImageHeight = new MergeFieldImageDimension(newImageMergingData.ImageHeight, MergeFieldImageDimensionUnit.Point);
            }
        }

        /// <summary>
        /// Methode gibt Bild aus den Parametern zurück.
        /// </summary>
        /// <param name="args">MergeFieldArgs-Objekt.</param>
        /// <returns>Das gewünschte Bild</returns>
        private Image GetImage(ImageFieldMergingArgs args)
        {
            if (args.FieldValue == null)
                return null;

            // Byte arrays are decoded first; an Image value is passed through as it is.
            if (args.FieldValue is byte[])
                return GetImageFromBytes((byte[])args.FieldValue);

            if (args.FieldValue is Image)
                return (Image)args.FieldValue;

            return null;
        }

        /// <summary>
        /// Liefert das Image aus den Bytedaten zurück.
        /// </summary>
        /// <param name="imageData">Bytedaten</param>
        /// <returns>Image</returns>
        private Image GetImageFromBytes(byte[] imageData)
        {
            // ImageConverter decodes the bytes through System.Drawing; data it cannot read makes
            // the conversion throw rather than return null.
            return (Image)ImageConverter.ConvertFrom(imageData);
        }

        /// <summary>
        /// Erzeugt ein ImageFieldMergingParameter-Wunschobjekt je nach übergebenen Parametern.
        /// </summary>
        /// <param name="properties">Dictionary mit den möglichen Feldeigenschaften</param>
        /// <returns>Das Wunschobjekt</returns>
        private static ImageFieldMergingParameter GetImageFieldMergingParameter(System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>> properties)
        {
            return new ImageFieldMergingParameter(properties);
        }

        /// <summary>
        /// Erzeugt ein Feld aus einem String / Feldnamen.
        /// </summary>
        /// <param name="fieldName">Das Feld als String.</param>
        /// <returns></returns>
        private Field GetField(string fieldName)
        {
            var m_fieldName = "[" + fieldName + "]";
            // The name is wrapped in square brackets because the parser reads fields in the form
            // "[Name]"; "Logo" becomes "[Logo]".
            return m_parser.ParseField(m_fieldName);
        }
    }
}
