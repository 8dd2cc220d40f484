/*
 * Maps Buehnen Jahrbuch function records to CSV columns by giving the CsvDataBuilder base a list
 * of header names, each with a function that reads one value from a
 * ts_DataBuehnenJahrbuchFunction. Each function row points at its subdivision through
 * SubdivisionId, the key header of the subdivision builder.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_4
{
    public class BuehnenJahrbuchFunctionDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchFunction>
    {
        protected override Tuple<string, Func<ts_DataBuehnenJahrbuchFunction, object>>[] InitializeFunctions()
        {
            // SortByGender is the one column here routed through ConvertBoolToString, so the flag
            // is written as that helper's text rather than as the raw value.
            return new[]
                {
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("FunctionId", data => data.FunctionId),
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("SubdivisionId", data => data.SubdivisionId),
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("Name", data => data.Name),
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("Sort", data => data.Sort),
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("SortByGender", data => ExportHelper.ConvertBoolToString(data.SortByGender)),
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
                };
        }
    }
}
