using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core.Documents;
using Jalbeno.DataClasses;
using Jalbeno.Framework.Aspose.Excel.TsDocumentExporter;
using Jalbeno.Framework.Aspose.Word.TsDocumentExporter;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.Forms.Documents
{
    /// <summary>
    /// The IDocumentOutputService registered by the program start: asks for the file, writes the document there and opens it.
    /// A TsDocument is written by the Aspose exporter of the format (PDF, Excel workbook, else Word document); the folder
    /// chosen last for a module is kept as the user's setting and proposed next time.
    /// </summary>
    public class DocumentOutputService : IDocumentOutputService
    {
        private const string FolderSettingsSection = "DocumentOutput";

        public void SaveDocument(ts_FileTools.FileFormat fileFormat, string name, FileOperationHandler save)
        {
            Save(fileFormat, null, name, save);
        }

        public void SaveDocument(ts_FileTools.FileFormat fileFormat, string name, string evaluationKeyword, FileOperationHandler saveAction)
        {
            SaveDocument(fileFormat, string.Join(" ", new[] { name, evaluationKeyword }.Where(t => !string.IsNullOrEmpty(t))), saveAction);
        }

        public void SaveDocument(ts_FileTools.FileFormat fileFormat, string module, string name, TsDocument document)
        {
            ITsDocumentExporter exporter = fileFormat == ts_FileTools.FileFormat.PDF ? new TsDocumentToAsposeWordsPdfExporter()
                : fileFormat == ts_FileTools.FileFormat.Excel ? (ITsDocumentExporter)new TsDocumentToXlsxExporter()
                : new TsDocumentToDocxExporter();
            Save(fileFormat, module, name, file => exporter.Save(document, file));
        }

        private static void Save(ts_FileTools.FileFormat fileFormat, string module, string name, FileOperationHandler save)
        {
            string extension = fileFormat == ts_FileTools.FileFormat.PDF ? "pdf" : fileFormat == ts_FileTools.FileFormat.Excel ? "xlsx" : "docx";
            string filter = fileFormat == ts_FileTools.FileFormat.PDF ? "PDF (*.pdf)|*.pdf" : fileFormat == ts_FileTools.FileFormat.Excel ? "Excel (*.xlsx)|*.xlsx" : "Word (*.docx)|*.docx";
            using (var dialog = new SaveFileDialog { FileName = name.GetSafeFileName(), Filter = filter, DefaultExt = extension, AddExtension = true })
            {
                if (module != null)
                    dialog.InitialDirectory = ts_DataSetting_C.GetUserSetting<string>(FolderSettingsSection, module);
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                save(dialog.FileName);
                if (module != null)
                    ts_DataSetting_C.SetUserSetting(FolderSettingsSection, module, Path.GetDirectoryName(dialog.FileName));
                try
                {
                    Process.Start(new ProcessStartInfo(dialog.FileName) { UseShellExecute = true });
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    // No program is set up to show the file; it stays where it was saved.
                }
            }
        }
    }
}
