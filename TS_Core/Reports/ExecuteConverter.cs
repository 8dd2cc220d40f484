using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.Forms
{
    /// <summary>
    /// Fills the templates of a report type with a converter, then prints or sends the result: the
    /// user chooses the template and what to do; the work is done by the registered
    /// <see cref="IReportTemplateOutputService"/>.
    /// </summary>
    public static class ExecuteConverter
    {
        public static void PrintAndSend(tsReportType reportType, IConverter converter, string fileName)
        {
            PrintAndSend(reportType, converter, fileName, ts_FileTools.FileFormat.Word, ts_FileTools.FileFormat.PDF, fileName);
        }

        public static void PrintAndSend(tsReportType reportType, IConverter converter, string fileName, ts_FileTools.FileFormat printFormat, ts_FileTools.FileFormat sendFormat, string printTitle)
        {
            Dependency.Resolve<IReportTemplateOutputService>().PrintAndSend(reportType, converter, fileName, printFormat, sendFormat, printTitle);
        }

        /// <summary>Prints or sends the report as the user chooses, named after the report type.</summary>
        public static void Print(tsReportType reportType, IConverter converter, ts_FileTools.FileFormat printFormat, ts_FileTools.FileFormat sendFormat)
        {
            PrintAndSend(reportType, converter, reportType.ToString(), printFormat, sendFormat, reportType.ToString());
        }
    }

    /// <summary>Fills a template of the report type with the converter and prints, saves or sends it.</summary>
    public interface IReportTemplateOutputService
    {
        void PrintAndSend(tsReportType reportType, IConverter converter, string fileName, ts_FileTools.FileFormat printFormat, ts_FileTools.FileFormat sendFormat, string printTitle);
    }
}
