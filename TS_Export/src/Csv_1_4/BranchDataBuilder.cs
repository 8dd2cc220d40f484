/*
 * Turns branch records of type ts_DataSparte into CSV columns. The inherited CsvDataBuilder
 * machinery is handed a fixed list of header names, each paired with a function that reads one
 * value out of a record, and this class supplies only that list.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_4
{
    public class BranchDataBuilder : CsvDataBuilder<ts_DataSparte>
    {
        protected override Tuple<string, Func<ts_DataSparte, object>>[] InitializeFunctions()
        {
            // Only Name goes through ConvertLineBreaks, so a multi-line branch name is converted
            // before export, while the id is returned as read.
            return new[]
                {
                    new Tuple<string, Func<ts_DataSparte, object>>("BranchId", data => data.SparteID),
                    new Tuple<string, Func<ts_DataSparte, object>>("Name", data => ExportHelper.ConvertLineBreaks(data.Name)),
                    new Tuple<string, Func<ts_DataSparte, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                    new Tuple<string, Func<ts_DataSparte, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
                };
        }
    }
}
