using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core.Documents;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.Forms.Documents
{
    /// <summary>The IDocumentOutputService registered by the program start: asks for the file (PDF, or Word for Word documents), writes the document there and opens it.</summary>
    public class DocumentOutputService : IDocumentOutputService
    {
        public void SaveDocument(ts_FileTools.FileFormat fileFormat, string name, string evaluationKeyword, FileOperationHandler saveAction)
        {
            SaveDocument(fileFormat, string.Join(" ", new[] { name, evaluationKeyword }.Where(t => !string.IsNullOrEmpty(t))), saveAction);
        }

        public void SaveDocument(ts_FileTools.FileFormat fileFormat, string name, FileOperationHandler save)
        {
            bool word = fileFormat == ts_FileTools.FileFormat.Word;
            using (var dialog = new SaveFileDialog { FileName = name.GetSafeFileName(), Filter = word ? "Word (*.docx)|*.docx" : "PDF (*.pdf)|*.pdf", DefaultExt = word ? "docx" : "pdf", AddExtension = true })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                save(dialog.FileName);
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
