using Aspose.Cells;
using Jalbeno.Framework.Aspose.Properties;

namespace Jalbeno.Framework.Aspose.Excel.TsDocumentExporter
{
    /// <summary>
    /// Exporter für das XLT-Format. Dieser verwendet Aspose Cells als Grundlage.
    /// </summary>
    public class TsDocumentToXltExporter:TsDocumentToAsposeCellsExporter
    {
        /// <summary>
        /// Das von Aspose verwendete Format.
        /// </summary>
        public override SaveFormat ExportFileFormat
        {
            // XLT is the binary Excel 97-2003 format. The "xlt" extension marks it as a template,
            // but the file content is the same binary format.
            get { return SaveFormat.Excel97To2003; }
        }

        public override string FileExtension
        {
            get { return "xlt"; }
        }

        public override string Description
        {
            get { return Resources.TsDocumentToXltExporter_Description; }
        }
    }
}
