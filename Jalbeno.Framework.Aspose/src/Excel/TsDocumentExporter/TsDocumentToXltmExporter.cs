using Aspose.Cells;
using Jalbeno.Framework.Aspose.Properties;

namespace Jalbeno.Framework.Aspose.Excel.TsDocumentExporter
{
    /// <summary>
    /// Exporter für das XLTM-Format. Dieser verwendet Aspose Cells als Grundlage.
    /// </summary>
    public class TsDocumentToXltmExporter:TsDocumentToAsposeCellsExporter
    {
        /// <summary>
        /// Das von Aspose verwendete Format.
        /// </summary>
        public override SaveFormat ExportFileFormat
        {
            // Macro-enabled template format; the extension must stay "xltm" to match the format.
            get { return SaveFormat.Xltm; }
        }

        public override string FileExtension
        {
            get { return "xltm"; }
        }

        public override string Description
        {
            get { return Resources.TsDocumentToXltmExporter_Description; }
        }
    }
}
