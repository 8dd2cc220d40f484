// Stand-in for Aspose.Words (not to be had): a text merge field; a Text set here is inserted
// instead of the value.
using Aspose.Words.Fields;

namespace Aspose.Words.MailMerging
{
    public class FieldMergingArgs : FieldMergingArgsBase
    {
        internal FieldMergingArgs(Document document, string tableName, int recordIndex, Field field, string fieldName, string documentFieldName, object fieldValue)
            : base(document, tableName, recordIndex, field, fieldName, documentFieldName, fieldValue)
        {
        }

        public string Text { get; set; }
    }
}
