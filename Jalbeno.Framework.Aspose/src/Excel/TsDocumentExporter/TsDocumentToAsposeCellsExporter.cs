using System;
using System.IO;
using Aspose.Cells;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Aspose.Excel.TsDocumentExporter
{
    /// <summary>
    /// Abstrakte Klasse für alle Exporter, die mit Hilfe von Aspose.Cells einen Export ausführen.
    /// </summary>
    public abstract class TsDocumentToAsposeCellsExporter:ITsDocumentExporter
    {
        /// <summary>
        /// Loads the Aspose license once per AppDomain, before any exporter in this hierarchy can
        /// build or save a workbook.
        /// </summary>
        static TsDocumentToAsposeCellsExporter()
        {
            AsposeTools.LoadLicense();
        }

        /// <summary>
        /// Exportiert ein Dokument in den mit <see cref="ExportFileFormat"/> eingestellten Dateityp.
        /// </summary>
        /// <param name="document">zu exportierendes Dokument</param>
        /// <param name="stream">zu verwendender Persist-Pfad</param>
        /// <param name="templateFileName">Ist kein Templatepfad angegeben, so wird der Pfad des Templates im Dokument genutzt.
        /// Fehlt in beiden Fällen der Templatepfad so wird mit einem leeren Dokument gearbeitet.</param>
        public void Save(TsDocument document, Stream stream, string templateFileName = null)
        {
            // Only null falls back to the document's template path. An explicit empty string is
            // kept, and GetExcelDocument then treats it as "no template".
            if (templateFileName == null)
            {
                templateFileName = document.TemplatePath;
            }
            // The workbook is fully built and rendered before anything is written to the stream.
            Workbook wBook = GetExcelDocument(templateFileName, document);
            wBook.Save(stream, ExportFileFormat);
        }

        /// <summary>
        /// Same as the stream overload, but Aspose writes straight to the given file path.
        /// </summary>
        public void Save(TsDocument document, string filename, string templateFileName = null)
        {
            if (templateFileName == null)
            {
                templateFileName = document.TemplatePath;
            }
            Workbook wBook = GetExcelDocument(templateFileName, document);
            wBook.Save(filename, ExportFileFormat);
        }

        /// <summary>
        /// Holt das Excel-Objekt, das für die Erstellung benutzt wird.
        /// </summary>
        /// <param name="templateFileName"> Der Pfad zum Template, das als Grundlage für das Dokument dient.</param>
        /// <param name="document">Das zu erstellende Dokument</param>
        /// <returns>Das konvertierte Dokument</returns>
        private Workbook GetExcelDocument(string templateFileName, TsDocument document)
        {
            #region Konvertiere das Dokument nach Excel

            Workbook wBook;
            // A template that is not an Excel file does not cause an error; the export continues
            // on a blank workbook.
            if (string.IsNullOrEmpty(templateFileName) || !ts_FileTools.IsFileExcelDocument(templateFileName))
            {
                wBook = new Workbook();
            }
            else
            {
                // Fields are only merged when the document supplies a converter; otherwise the
                // template is loaded as it is.
                if (document.FieldConverter != null)
                {
                    //Feldersetzung:
                    ExcelFieldMerger merger = new ExcelFieldMerger(document.FieldConverter, templateFileName);
                    wBook = merger.MergeFile();
                }
                else
                {
                    wBook = new Workbook(templateFileName);
                }
            }
            // Rendering runs after the template is loaded, so the rendered content and page setup
            // land on the template's sheets.
            document.RenderDocument(new Jalbeno.Framework.Aspose.Excel.TsDocumentRenderer.RendererFactory(wBook));
            // Set after rendering, so the creation time is the export time and not the template's.
            wBook.BuiltInDocumentProperties.CreatedTime = DateTime.Now;
            return wBook;

            #endregion
        }

        /// <summary>
        /// Das einzustellende Exportierformat von Aspose.Cells.
        /// </summary>
        public abstract SaveFormat ExportFileFormat { get; }

        #region ITsDocumentExporter Member

        public abstract string FileExtension { get; }

        public abstract string Description { get; }

        #endregion
    }
}
