/*
 * Lists the export columns for branch records (ts_DataSparte): SparteID under the header
 * BrancheId, the name with line breaks converted, and the shared modification date and user
 * columns. InitializeFunctions returns all of these to the CsvDataBuilder base.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_0 {
    public class BranchDataBuilder : CsvDataBuilder<ts_DataSparte> {
        protected override Tuple<string, Func<ts_DataSparte, object>>[] InitializeFunctions()
        {
            return new [] 
                       {
                           new Tuple<string, Func<ts_DataSparte, object>>("BrancheId", data => data.SparteID),
                           new Tuple<string, Func<ts_DataSparte, object>>("Name", data => ExportHelper.ConvertLineBreaks(data.Name)),
                           new Tuple<string, Func<ts_DataSparte, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                           new Tuple<string, Func<ts_DataSparte, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
                       };
        }
    }
}
