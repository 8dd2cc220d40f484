/*
 * Defines the Csv_1_2 export columns for ts_DataBuehnenJahrbuchFunction records. Each column pairs
 * a header with a lambda over one record; SubdivisionId carries the same header name that the
 * subdivision builder uses for its own id.
 */
using System;
using Jalbeno.Export.Csv;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Export.Csv_1_2
{
    public class BuehnenJahrbuchFunctionDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchFunction>
    {
        protected override Tuple<string, Func<ts_DataBuehnenJahrbuchFunction, object>>[] InitializeFunctions()
        {
            return new[]
				{
					Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("FunctionId", (data) => data.FunctionId),
					Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("SubdivisionId", (data) => data.SubdivisionId),
					Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("Name", (data) => data.Name),
					Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("Sort", (data) => data.Sort),
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("SortByGender", (data) => ExportHelper.ConvertBoolToString(data.SortByGender)),
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("LastModifiedOn", (data) => ExportHelper.GetInvariantLongDate(data.LastModified)),
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("LastModifiedBy", (data) => ExportHelper.GetUserName(data.UserModified))
				};
        }
    }
}
