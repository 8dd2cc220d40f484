using Aspose.Cells;
using Jalbeno.Framework.Aspose.Properties;

namespace Jalbeno.Framework.Aspose.Excel.TsDocumentExporter
{
    /// <summary>
    /// Exporter für das XLSX-Format. Dieser verwendet Aspose Cells als Grundlage.
    /// </summary>
    public class TsDocumentToXlsxExporter:TsDocumentToAsposeCellsExporter
    {
        /// <summary>
        /// Das von Aspose verwendete Format.
        /// </summary>
        public override SaveFormat ExportFileFormat
        {
            // Plain XLSX cannot hold macros, so macros from a template are not carried into this
            // format.
            get { return SaveFormat.Xlsx; }
        }

        public override string FileExtension
        {
            get { return "xlsx"; }
        }

        public override string Description
        {
            get { return Resources.TsDocumentToXlsxExporter_FormatDescription; }
        }
    }
}
