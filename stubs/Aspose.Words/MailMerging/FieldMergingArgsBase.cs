// Stand-in for Aspose.Words (not to be had): the merge field being merged and its value.
using Aspose.Words.Fields;

namespace Aspose.Words.MailMerging
{
    public abstract class FieldMergingArgsBase
    {
        internal FieldMergingArgsBase(Document document, string tableName, int recordIndex, Field field, string fieldName, string documentFieldName, object fieldValue)
        {
            Document = document;
            Field = field;
            FieldName = fieldName;
            DocumentFieldName = documentFieldName;
            FieldValue = fieldValue;
        }

        public Document Document { get; private set; }
        public Field Field { get; private set; }
        /// <summary>The name as the data source knows it (without an "Image:" prefix).</summary>
        public string FieldName { get; private set; }
        /// <summary>The name as written in the document.</summary>
        public string DocumentFieldName { get; private set; }
        public object FieldValue { get; set; }
    }
}
