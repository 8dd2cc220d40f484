/*
 * Lets the user pick a Word template for a mail merge and runs the merge over a list of persons.
 * GetTemplatePath first calls ShowTemplateSourceSelector. If the database holds Word letter
 * templates, a task dialog offers database or file as the source, and a chosen database template
 * yields its document path. Otherwise the path comes from a standard file dialog. MailMerge wraps
 * the persons in a field converter and an image converter and hands both to WordTools.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Aspose.Words;
using Jalbeno.Core;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.FieldConverter.Converter.Contact;
using Jalbeno.Core.Forms.Views;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework.Aspose.Word;
using Jalbeno.Framework.Forms.TaskDialog;
using Jalbeno.Framework.Tools;
using Jalbeno.Kontakt.Properties;

namespace Jalbeno.Kontakt
{
    public class MailMergeService : IMailMergeService
    {
        private readonly IMessageService m_messageService;

        public MailMergeService(IMessageService messageService)
        {
            m_messageService = messageService;
        }

        /// <summary>
        /// An empty string means no template, whether it came from a shown message, a cancel or a
        /// closed file dialog. Callers must check for it.
        /// </summary>
        public string GetTemplatePath()
        {
            var templateDialogResult = ShowTemplateSourceSelector();
            if (templateDialogResult.Message != null)
            {
                m_messageService.ShowMessage(templateDialogResult.Message.Value);
                return string.Empty;
            }
            
            if (templateDialogResult.CanceledByUser)
            {
                return string.Empty;
            }
            
            // A result with no template and no cancel means the database source was not used, so
            // the file dialog follows.
            if (templateDialogResult.Template != null)
            {
                return templateDialogResult.Template.GetDokPath();
            }

            var dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                return dialog.FileName;
            }
            return string.Empty;
        }

        private static TemplateDialogResult ShowTemplateSourceSelector()
        {
// Check whether word templates are available in DB
            var hasInDBWordTemplates =
                ts_evt.BasicCache.GetData_C<ts_DataTemplate_C>(ts_BasicData.tsTemplateList)
                    .Any(
                        a =>
                        a.FileFormat == ts_FileTools.FileFormat.FF_Word
                        && a.ReportType == tsReportType.rtLetter);
            // With no database Word letter templates, the result is neither canceled nor carries a
            // template, so the caller goes straight to the file dialog.
            if (!hasInDBWordTemplates)
            {
                return new TemplateDialogResult(null, false);
            }
// Let user select source
            cTaskDialog.ForceEmulationMode = true;
            cTaskDialog.ShowTaskDialogBox(
                string.Empty,
                Resources.MailMergeService_ShowTemplateSourceSelector_ChooseTemplateSource,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                Resources.MailMergeService_ShowTemplateSourceSelector_TemplateFromDataBase
                + "|"
                + Resources.MailMergeService_ShowTemplateSourceSelector_TemplateFromFile,
                eTaskDialogButtons.OKCancel,
                eSysIcons.Information,
                eSysIcons.Information,
                false);
            // Index 0 is the first option in the "|"-separated list, the database source. Any
            // other result returns an empty result, which sends the caller to the file dialog.
            if (cTaskDialog.CommandButtonResult != 0)
            {
                return new TemplateDialogResult(null, false);
            }
            // Restricts the selector to Word letters, matching the presence check above.
            return SelectTemplateDialog.ShowTemplateSelector(
                tsReportType.rtLetter,
                new ts_FileTools.FileFormat?[]
                    {
                        ts_FileTools.FileFormat.FF_Word
                    });
        }

        public void MailMerge(IList<ts_DataPersonal> persons, string templateFileName, string outputFilename)
        {
            // Both converters receive the same list, so text fields and images are taken from the
            // same persons.
            var contactConverter = new ContactConverter(persons);
            var imageFieldConverter = new ImageFieldConverter<ts_DataPersonal>(persons, new PersonImageGetter());

            WordTools.CreateMailMergeWithTablesDocument(outputFilename, templateFileName, "Person", contactConverter,
                                                        new LetterConverterFactory(), imageFieldConverter);
        }
    }
}
