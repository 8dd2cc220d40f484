// Stand-in for Aspose.Words (not to be had): an "Image:" merge field; the image is taken from
// Image, else ImageStream, else a byte[] value.
using System.Drawing;
using System.IO;
using Aspose.Words.Fields;

namespace Aspose.Words.MailMerging
{
    public class ImageFieldMergingArgs : FieldMergingArgsBase
    {
        internal ImageFieldMergingArgs(Document document, string tableName, int recordIndex, Field field, string fieldName, string documentFieldName, object fieldValue)
            : base(document, tableName, recordIndex, field, fieldName, documentFieldName, fieldValue)
        {
        }

        public Image Image { get; set; }
        public Stream ImageStream { get; set; }
        public MergeFieldImageDimension ImageWidth { get; set; }
        public MergeFieldImageDimension ImageHeight { get; set; }
    }
}
