/*
 * Saves documents to a file the user picks in a save dialog and then opens the file with its
 * registered program. All overloads end in Save, which builds the filter from the format and
 * proposes the folder last used for the module. It then calls the given save action with the
 * chosen path, stores the folder again and opens the file. The TsDocument overloads supply an
 * action that picks an exporter by the chosen file's extension. Without a module no folder is read
 * or stored, and without an owner handle the dialog has no owner.
 */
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
        /// <summary>A window given by its handle, owning the save dialog.</summary>
        private class NativeWindowOwner : IWin32Window
        {
            public NativeWindowOwner(IntPtr handle)
            {
                Handle = handle;
            }

            public IntPtr Handle { get; private set; }
        }

        /// <summary>
        /// This is the settings section under which the last folder for each module is kept, with
        /// the module name as the key.
        /// </summary>
        private const string FolderSettingsSection = "DocumentOutput";

        /// <summary>
        /// Overloads without a module pass null, so no folder is proposed or remembered.
        /// </summary>
        public void SaveDocument(ts_FileTools.FileFormat fileFormat, string name, FileOperationHandler save)
        {
            Save(fileFormat, null, name, save);
        }

        public void SaveDocument(ts_FileTools.FileFormat fileFormat, string module, string name, TsDocument document)
        {
            SaveDocument(fileFormat, module, name, document, true, IntPtr.Zero);
        }

        public void SaveDocument(ts_FileTools.FileFormat fileFormat, string module, string evaluationKeyword, FileOperationHandler saveAction)
        {
            Save(fileFormat, module, evaluationKeyword, saveAction);
        }

        public void SaveDocument(ts_FileTools.FileFormat fileFormat, string name, TsDocument document)
        {
            SaveDocument(fileFormat, null, name, document, true, IntPtr.Zero);
        }

        public void SaveDocument(ts_FileTools.FileFormat fileFormat, string name, TsDocument document, bool open, System.Windows.Forms.IWin32Window owner)
        {
            // A null owner becomes IntPtr.Zero, which Save shows without an owner.
            SaveDocument(fileFormat, null, name, document, open, owner == null ? IntPtr.Zero : owner.Handle);
        }

        public void SaveDocument(ts_FileTools.FileFormat fileFormat, string name, TsDocument document, bool open, IntPtr owner)
        {
            SaveDocument(fileFormat, null, name, document, open, owner);
        }

        public void SaveDocument(ts_FileTools.FileFormat fileFormat, string module, string name, TsDocument document, bool open, IntPtr owner)
        {
            Save(fileFormat, module, name, file =>
            {
                // The exporter follows the extension of the file actually chosen, not fileFormat.
                // With Undefined the user may pick PDF in the filter, and "report.pdf" then goes
                // to the PDF exporter. The extension is lowercased so ".PDF" matches too; anything
                // else, including no extension, gets a Word document.
                string extension = Path.GetExtension(file).ToLowerInvariant();
                ITsDocumentExporter exporter = extension == ".pdf" ? new TsDocumentToAsposeWordsPdfExporter()
                    : extension == ".xlsx" ? (ITsDocumentExporter)new TsDocumentToXlsxExporter()
                    : extension == ".odt" ? new TsDocumentToOpenDocumentTextExporter()
                    : new TsDocumentToDocxExporter();
                exporter.Save(document, file);
            }, open, owner);
        }

        /// <summary>The extension (without dot) of files of the format; Word's for formats without one of their own.</summary>
        internal static string Extension(ts_FileTools.FileFormat fileFormat)
        {
            // Undefined and any format not named here give "docx"; ODT, for example, gives "odt".
            return fileFormat == ts_FileTools.FileFormat.PDF ? "pdf" : fileFormat == ts_FileTools.FileFormat.Excel ? "xlsx"
                : fileFormat == ts_FileTools.FileFormat.ODT ? "odt" : "docx";
        }

        private static void Save(ts_FileTools.FileFormat fileFormat, string module, string name, FileOperationHandler save, bool open = true, IntPtr owner = default(IntPtr))
        {
            string extension = Extension(fileFormat);
            // Undefined offers Word, PDF and Excel with Word first, while every other format
            // offers only its own type.
            string filter = fileFormat == ts_FileTools.FileFormat.PDF ? "PDF (*.pdf)|*.pdf" : fileFormat == ts_FileTools.FileFormat.Excel ? "Excel (*.xlsx)|*.xlsx"
                : fileFormat == ts_FileTools.FileFormat.ODT ? "ODT (*.odt)|*.odt"
                : fileFormat == ts_FileTools.FileFormat.Undefined ? "Word (*.docx)|*.docx|PDF (*.pdf)|*.pdf|Excel (*.xlsx)|*.xlsx" : "Word (*.docx)|*.docx";
            // AddExtension with DefaultExt appends the format's extension when the user types a
            // name without one.
            using (var dialog = new SaveFileDialog { FileName = name.GetSafeFileName(), Filter = filter, DefaultExt = extension, AddExtension = true })
            {
                if (!string.IsNullOrEmpty(module))
                    dialog.InitialDirectory = ts_DataSetting_C.GetUserSetting<string>(FolderSettingsSection, module);
                DialogResult result = owner == IntPtr.Zero ? dialog.ShowDialog() : dialog.ShowDialog(new NativeWindowOwner(owner));
                if (result != DialogResult.OK)
                    return;
                // If save throws, the exception propagates, so the folder is not stored and the
                // file is not opened.
                save(dialog.FileName);
                if (!string.IsNullOrEmpty(module))
                    ts_DataSetting_C.SetUserSetting(FolderSettingsSection, module, Path.GetDirectoryName(dialog.FileName));
                if (!open)
                    return;
                try
                {
                    // UseShellExecute opens the file with the program registered for its
                    // extension.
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
