using Aspose.Cells;
using Jalbeno.Framework.Aspose.Properties;

namespace Jalbeno.Framework.Aspose.Excel.TsDocumentExporter
{
    /// <summary>
    /// Exporter für das OpenDocument-Format. Dieser verwendet Aspose Cells als Grundlage.
    /// </summary>
    public class TsDocumentToOpenDocumentSpreadsheetExporter:TsDocumentToAsposeCellsExporter
    {
        /// <summary>
        /// Das von Aspose verwendete Format.
        /// </summary>
        public override SaveFormat ExportFileFormat
        {
            // OpenDocument spreadsheet; Aspose.Cells converts the formatting, so some Excel-only
            // features may not come through.
            get { return SaveFormat.Ods; }
        }

        public override string FileExtension
        {
            get { return "ods"; }
        }

        public override string Description
        {
            get { return Resources.TsDocumentToOpenDocumentSpreadsheetExporter_Description; }
        }
    }
}
