using Aspose.Cells;
using Jalbeno.Framework.Aspose.Properties;

namespace Jalbeno.Framework.Aspose.Excel.TsDocumentExporter
{
    /// <summary>
    /// Exporter für das XLTX-Format. Dieser verwendet Aspose Cells als Grundlage.
    /// </summary>
    public class TsDocumentToXltxExporter:TsDocumentToAsposeCellsExporter
    {
        /// <summary>
        /// Das von Aspose verwendete Format.
        /// </summary>
        public override SaveFormat ExportFileFormat
        {
            // Template format without macros; the extension must stay "xltx" to match the format.
            get { return SaveFormat.Xltx; }
        }

        public override string FileExtension
        {
            get { return "xltx"; }
        }

        public override string Description
        {
            get { return Resources.TsDocumentToXltxExporter_Description; }
        }
    }
}
