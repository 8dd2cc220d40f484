/*
 * Exports notes to Excel. It wraps the data in a WorkVersionNotesDocumentConverter and hands that
 * to an ExcelFieldMerger on the template's document path with MailMergeInSource set. It then saves
 * the merged workbook to outputFile.
 */
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.FieldConverter.ConverterFields.Base;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework.Aspose.Excel;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Library.Converter;

namespace Jalbeno.Library
{
    public static class LibraryTools
    {
        public static void ExportWorkVersionNotes(WorkVersionNotesData data, ts_DataTemplate template, string outputFile)
        {
            var wvnc = new WorkVersionNotesDocumentConverter(data);

            var em = new ExcelFieldMerger(wvnc, template.GetDokPath())
            {
                MailMergeInSource = true
            };

            var workbook =  em.MergeFile();
            workbook.Save(outputFile);
        }
        
    }
}
