/*
 * Holds the exporter, departments, target file name and month that a single file export needs.
 */
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Export
{
    public class ExportDataToFileConfiguration
    {
        public IWageDataExportProvider Exporter;
        public ts_DataDienstplanArten[] Departments;
        public string FileName;
        public YearMonth Period;
    }
}
