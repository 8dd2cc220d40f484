using Aspose.Cells;
using Jalbeno.Framework.Aspose.Properties;

namespace Jalbeno.Framework.Aspose.Excel.TsDocumentExporter
{
    /// <summary>
    /// Exporter für das XLSM-Format. Dieser verwendet Aspose Cells als Grundlage.
    /// </summary>
    public class TsDocumentToXlsmExporter:TsDocumentToAsposeCellsExporter
    {
        /// <summary>
        /// Das von Aspose verwendete Format.
        /// </summary>
        public override SaveFormat ExportFileFormat
        {
            // XLSM keeps macros from a macro-enabled template; the extension must stay "xlsm" to
            // match.
            get { return SaveFormat.Xlsm; }
        }

        public override string FileExtension
        {
            get { return "xlsm"; }
        }

        public override string Description
        {
            get { return Resources.TsDocumentToXlsmExporter_Description; }
        }
    }
}
