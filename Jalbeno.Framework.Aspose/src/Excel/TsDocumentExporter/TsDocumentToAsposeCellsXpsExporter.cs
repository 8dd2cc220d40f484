/*
 * Selects XPS output for the shared Aspose.Cells export: the base class loads, renders and saves
 * the workbook, and this class supplies the Xps format, the "xps" extension and a resource
 * description.
 */
using Aspose.Cells;
using Jalbeno.Framework.Aspose.Properties;

namespace Jalbeno.Framework.Aspose.Excel.TsDocumentExporter
{
    public class TsDocumentToAsposeCellsXpsExporter:TsDocumentToAsposeCellsExporter
    {
        /// <summary>
        /// Zu verwendendes Format
        /// </summary>
        public override SaveFormat ExportFileFormat
        {
            get { return SaveFormat.Xps; }
        }

        public override string FileExtension
        {
            get { return "xps"; }
        }

        public override string Description
        {
            get { return Resources.TsDocumentToAsposeCellsXpsExporter_Description; }
        }
    }
}
