/*
 * Four exporters differ from their shared TsDocumentToAsposeWordsExporter base only in the values
 * they supply: the Aspose.Words SaveFormat, the file extension and a description read from the
 * resource strings. Each FileExtension has to match its SaveFormat so the saved files carry the
 * right extension.
 */
using Aspose.Words;
using Jalbeno.Framework.Aspose.Properties;

namespace Jalbeno.Framework.Aspose.Word.TsDocumentExporter
{
    public class TsDocumentToDocExporter : TsDocumentToAsposeWordsExporter
    {
        protected override SaveFormat ExportFormat
        {
            // SaveFormat.Doc is the binary Word format, so the extension below is "doc".
            get { return SaveFormat.Doc; }
        }

        public override string FileExtension
        {
            // Returned without a leading dot, as in the other exporters.
            get { return "doc"; }
        }

        public override string Description
        {
            get { return Resources.TsDocumentToDocExporter_Description; }
        }
    }

    public class TsDocumentToDocxExporter : TsDocumentToAsposeWordsExporter
    {
        public override string FileExtension
        {
            get { return "docx"; }
        }

        public override string Description
        {
            get { return Resources.TsDocumentToDocxExporter_Description; }
        }

        protected override SaveFormat ExportFormat
        {
            get { return SaveFormat.Docx; }
        }
    }

    public class TsDocumentToOpenDocumentTextExporter : TsDocumentToAsposeWordsExporter
    {
        protected override SaveFormat ExportFormat
        {
            // OpenDocument Text, paired with the "odt" extension.
            get { return SaveFormat.Odt; }
        }

        public override string FileExtension
        {
            get { return "odt"; }
        }

        public override string Description
        {
            get { return Resources.TsDocumentToOpenDocumentTextExporter_Description; }
        }
    }

    public class TsDocumentToRtfExporter : TsDocumentToAsposeWordsExporter
    {
        protected override SaveFormat ExportFormat
        {
            // Rich Text Format, paired with the "rtf" extension.
            get { return SaveFormat.Rtf; }
        }

        public override string FileExtension
        {
            get { return "rtf"; }
        }

        public override string Description
        {
            get { return Resources.TsDocumentToRtfExporter_Description; }
        }
    }
}
