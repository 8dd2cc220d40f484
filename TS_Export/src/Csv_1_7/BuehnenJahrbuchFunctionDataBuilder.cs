/*
 * Defines the CSV columns for function records as pairs of header name and value reader, returned
 * from InitializeFunctions to the CsvDataBuilder base. SubdivisionId uses the same header as the
 * key column of the subdivision export, so each function row carries the id of its subdivision.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_7
{
    public class BuehnenJahrbuchFunctionDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchFunction>
    {
        protected override Tuple<string, Func<ts_DataBuehnenJahrbuchFunction, object>>[] InitializeFunctions()
        {
            return new[]
            {
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("FunctionId", data => data.FunctionId),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("SubdivisionId", data => data.SubdivisionId),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("Name", data => data.Name),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("Sort", data => data.Sort),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("SortByGender", data => ExportHelper.ConvertBoolToString(data.SortByGender)),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified)),
            };
        }
    }
}
