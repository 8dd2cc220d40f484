using Aspose.Cells;
using Jalbeno.Framework.Aspose.Properties;

namespace Jalbeno.Framework.Aspose.Excel.TsDocumentExporter
{
    /// <summary>
    /// Exporter für das PDF-Format. Dieser verwendet Aspose Cells als Grundlage.
    /// </summary>
    public class TsDocumentToAsposeCellsPdfExporter:TsDocumentToAsposeCellsExporter
    {
        /// <summary>
        /// Das von Aspose verwendete Format.
        /// </summary>
        public override SaveFormat ExportFileFormat
        {
            // Written as PDF by Aspose.Cells itself; the extension below must match this format.
            get { return SaveFormat.Pdf; }
        }

        public override string FileExtension
        {
            get { return "pdf"; }
        }

        public override string Description
        {
            get { return Resources.TsDocumentToAsposeCellsPdfExporter_Description; }
        }
    }
}
