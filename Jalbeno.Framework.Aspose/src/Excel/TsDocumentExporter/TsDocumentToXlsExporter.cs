/*
 * Tells the base Aspose.Cells exporter to write the legacy Excel 97-2003 format, and supplies its
 * file extension and a localized description.
 */
using Aspose.Cells;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Aspose;

namespace Jalbeno.Framework.Aspose.Excel.TsDocumentExporter
{
    public class TsDocumentToXlsExporter : TsDocumentToAsposeCellsExporter
    {
        public override SaveFormat ExportFileFormat
        {
            get
            {
                return SaveFormat.Excel97To2003;
            }   
        }

        public override string FileExtension
        {
            // Returned without a leading dot.
            get { return "xls"; }
        }

        public override string Description
        {
            get { return Aspose.Properties.Resources.TsDocumentToXlsExporter_FormatDescription; }
        }
    }
}
