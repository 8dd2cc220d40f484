/*
 * Maps ts_DataBuehnenJahrbuchFunction records to CSV columns. Each function row refers to a
 * subdivision through SubdivisionId and carries a name, a sort key, a gender-sort flag and audit
 * fields.
 */
namespace Jalbeno.Export.Csv_1_5
{
    using System;
    using Jalbeno.Core.Export;
    using Jalbeno.DataClasses.Dispo;
    using Jalbeno.Export.Csv;


    public class BuehnenJahrbuchFunctionDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchFunction>
    {
        protected override Tuple<string, Func<ts_DataBuehnenJahrbuchFunction, object>>[] InitializeFunctions()
        {
            return new[]
                {
                    new Tuple<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("FunctionId", (data) => data.FunctionId),
                    new Tuple<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("SubdivisionId", (data) => data.SubdivisionId),
                    new Tuple<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("Name", (data) => data.Name),
                    new Tuple<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("Sort", (data) => data.Sort),
                    new Tuple<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("SortByGender", (data) => ExportHelper.ConvertBoolToString(data.SortByGender)),
                    new Tuple<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("LastModifiedOn", (data) => ExportHelper.GetInvariantLongDate(data.LastModified)),
                    new Tuple<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("LastModifiedBy", (data) => ExportHelper.GetUserName(data.UserModified))
                };
        }
    }       
}
