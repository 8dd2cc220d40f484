/*
 * Describes the export of a ts_DataSparte record as four named values: its SparteID, its name, and
 * when and by whom it was last modified. InitializeFunctions returns these to the CsvDataBuilder
 * base.
 */
using System;

using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_1
{
    public class BranchDataBuilder : CsvDataBuilder<ts_DataSparte>
    {
        protected override Tuple<string, Func<ts_DataSparte, object>>[] InitializeFunctions()
        {
            // Name is the only text value and the only one run through ConvertLineBreaks. SparteID
            // is returned as stored under BranchId.
            return new[]
                       {
                            Tuple.Create<string, Func<ts_DataSparte, object>>(
                           "BranchId", (data) => data.SparteID),
                            Tuple.Create<string, Func<ts_DataSparte, object>>(
                           "Name", data => ExportHelper.ConvertLineBreaks(data.Name)),
                            Tuple.Create<string, Func<ts_DataSparte, object>>(
                           "LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                            Tuple.Create<string, Func<ts_DataSparte, object>>(
                           "LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
                       };
        }
    }
}
