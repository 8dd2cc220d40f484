/*
 * Defines the Csv_1_2 export columns for ts_DataSparte records: the id, the name, and the
 * last-modified date and user.
 */
using System;
using Jalbeno.Export.Csv;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Export.Csv_1_2
{
    public class BranchDataBuilder : CsvDataBuilder<ts_DataSparte>
    {
        protected override Tuple<string, Func<ts_DataSparte, object>>[] InitializeFunctions()
        {
            return new[]
				{
					new Tuple<string, Func<ts_DataSparte, object>>("BranchId", (data) => data.SparteID),
					new Tuple<string, Func<ts_DataSparte, object>>("Name", (data) => ExportHelper.ConvertLineBreaks(data.Name)),
                    new Tuple<string, Func<ts_DataSparte, object>>("LastModifiedOn", (data) => ExportHelper.GetInvariantLongDate(data.LastModified)),
                    new Tuple<string, Func<ts_DataSparte, object>>("LastModifiedBy", (data) => ExportHelper.GetUserName(data.UserModified))
				};
        }
    }
}
