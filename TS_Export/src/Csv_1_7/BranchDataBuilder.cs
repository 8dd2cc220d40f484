/*
 * Defines the four CSV columns exported for ts_DataSparte records. SparteID passes through as
 * stored, Name goes through ConvertLineBreaks, and the modification date and user are converted
 * through ExportHelper.
 */
namespace Jalbeno.Export.Csv_1_7
{
    using System;
    using Jalbeno.Core.Export;
    using Jalbeno.Export.Csv;
    using Jalbeno.DataClasses.Dispo;

    public class BranchDataBuilder : CsvDataBuilder<ts_DataSparte>
    {
        protected override System.Tuple<string, System.Func<ts_DataSparte, object>>[] InitializeFunctions()
        {
            return new []
            {
                new Tuple<string, Func<ts_DataSparte, object>>("BranchId", x => x.SparteID),
                new Tuple<string, Func<ts_DataSparte, object>>("Name", x => ExportHelper.ConvertLineBreaks(x.Name)),
                new Tuple<string, Func<ts_DataSparte, object>>("LastModifiedOn", x => ExportHelper.GetInvariantLongDate(x.LastModified)),
                new Tuple<string, Func<ts_DataSparte, object>>("LastModifiedBy", x => ExportHelper.GetUserName(x.UserModified))
            };
        }
    }
}
