using System;
using System.Diagnostics;
using System.IO;
using Jalbeno.Core.Documents;
using Jalbeno.Core.Forms.Views;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework.Aspose.Excel;
using Jalbeno.Framework.Aspose.Word;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Mail;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.Forms.Documents
{
    /// <summary>
    /// The IReportTemplateOutputService registered by the program start: the user chooses a template of the report type
    /// and whether to print, save or send the document; the template (Word or Excel) is filled with the converter through
    /// the Aspose tools and written in the print format (print, save) or the send format (a mail with the document
    /// attached, the file name as its text).
    /// </summary>
    public class ReportTemplateOutputService : IReportTemplateOutputService
    {
        /// <summary>The choices of what to do with the document, in the order of the task dialog's commands.</summary>
        private const string Choices = "Print|Save|Send by e-mail";

        private readonly IMessageService m_messageService;
        private readonly IDocumentOutputService m_documentOutputService;
        private readonly IMailerService m_mailerService;

        public ReportTemplateOutputService(IMessageService messageService, IDocumentOutputService documentOutputService, IMailerService mailerService)
        {
            m_messageService = messageService;
            m_documentOutputService = documentOutputService;
            m_mailerService = mailerService;
        }

        public void PrintAndSend(tsReportType reportType, IConverter converter, string fileName, ts_FileTools.FileFormat printFormat, ts_FileTools.FileFormat sendFormat, string printTitle)
        {
            TemplateDialogResult templateResult = SelectTemplateDialog.ShowTemplateSelector(reportType, (ts_FileTools.FileFormat?[])null);
            if (templateResult.Message != null)
            {
                m_messageService.ShowMessage(templateResult.Message.Value);
                return;
            }
            ts_DataTemplate template = templateResult.Template;
            if (template == null)
            {
                return;
            }
            TaskDialogResult choice = m_messageService.ShowTaskDialog(new TaskDialogParameters
            {
                Title = printTitle,
                MainInstructions = printTitle,
                CommandButtons = Choices,
                Buttons = Framework.Forms.TaskDialog.eTaskDialogButtons.OK | Framework.Forms.TaskDialog.eTaskDialogButtons.Cancel
            });
            if (choice.DialogResult != MessageServiceResult.OK)
            {
                return;
            }
            switch (choice.CommandButtonResult)
            {
                case 0:
                    string printFile = WriteTemporary(template, converter, printTitle, printFormat);
                    try
                    {
                        Process.Start(new ProcessStartInfo(printFile) { Verb = "print", UseShellExecute = true });
                    }
                    catch (System.ComponentModel.Win32Exception exception)
                    {
                        // No program is set up to print the file; it stays where it was written, and the user is told where and why.
                        m_messageService.ShowError("The document could not be printed; the filled template was kept as " + printFile + ".", exception);
                    }
                    break;
                case 1:
                    m_documentOutputService.SaveDocument(OutputFormat(template, printFormat), fileName, file => Write(template, converter, file));
                    break;
                case 2:
                    string sendFile = WriteTemporary(template, converter, printTitle, sendFormat);
                    m_mailerService.SendMailTo(null, null, null, printTitle, fileName,
                        new AttachmentInfo { DisplayName = Path.GetFileName(sendFile), FullFileName = sendFile });
                    break;
            }
        }

        /// <summary>
        /// The format the filled template is written in: PDF when asked, else the template's own kind (a Word template as
        /// Word or ODT, an Excel template as Excel).
        /// </summary>
        private static ts_FileTools.FileFormat OutputFormat(ts_DataTemplate template, ts_FileTools.FileFormat format)
        {
            if (format == ts_FileTools.FileFormat.PDF)
            {
                return format;
            }
            if (template.FileFormat == ts_FileTools.FileFormat.Excel)
            {
                return ts_FileTools.FileFormat.Excel;
            }
            return format == ts_FileTools.FileFormat.ODT ? format : ts_FileTools.FileFormat.Word;
        }

        /// <summary>Writes the filled template in the format into a folder of its own under the temporary folder, named after the title.</summary>
        private static string WriteTemporary(ts_DataTemplate template, IConverter converter, string title, ts_FileTools.FileFormat format)
        {
            string folder = Path.Combine(Path.GetTempPath(), "Jalbeno", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, title.GetSafeFileName() + "." + DocumentOutputService.Extension(OutputFormat(template, format)));
            Write(template, converter, file);
            return file;
        }

        /// <summary>Fills the template with the converter and writes it to the file (its format by the extension).</summary>
        private static void Write(ts_DataTemplate template, IConverter converter, string file)
        {
            if (template.FileFormat == ts_FileTools.FileFormat.Excel)
            {
                new ExcelFieldMerger(converter, template.GetDokPath()).MergeFile().Save(file);
            }
            else
            {
                WordTools.Save(WordTools.CreateMailMergeWithTablesDocument(template.GetDokPath(), converter.FieldNamePrefix, converter, new FieldConverter.NoOpConverterFactory()), file);
            }
        }
    }
}
