/*
 * Maps ts_DataSparte records to CSV columns for id, name and last-modified audit data, each column
 * named and paired with a selector function.
 */
namespace Jalbeno.Export.Csv_1_5
{
    using System;
    using Jalbeno.Core.Export;
    using Jalbeno.DataClasses.Dispo;
    using Jalbeno.Export.Csv;

    public class BranchDataBuilder : CsvDataBuilder<ts_DataSparte>
    {
        protected override Tuple<string, Func<ts_DataSparte, object>>[] InitializeFunctions()
        {
            return new[]
            {
                new Tuple<string, Func<ts_DataSparte, object>>("BranchId", (data) => data.SparteID),
                new Tuple<string, Func<ts_DataSparte, object>>("Name", (data) => ExportHelper.ConvertLineBreaks(data.Name)),
                new Tuple<string, Func<ts_DataSparte, object>>("LastModifiedOn", (data) => ExportHelper.GetInvariantLongDate(data.LastModified)),
                new Tuple<string, Func<ts_DataSparte, object>>("LastModifiedBy", (data) => ExportHelper.GetUserName(data.UserModified)),
            };
        }
    }
}
