/*
 * Lists the CSV columns for subdivision records, each a header name paired with a reader over
 * ts_DataBuehnenJahrbuchSubdivision, returned from InitializeFunctions to the CsvDataBuilder base.
 * The record's own id comes first, followed by FormId, which shares its header with the key column
 * of the form export.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_7
{
    public class BuehnenJahrbuchSubdivisionDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchSubdivision>
    {
        protected override Tuple<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>[] InitializeFunctions()
        {
            return new[]
            {
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>("SubdivisionId", data => data.SubdivisionId),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>("FormId", data => data.FormId),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>("Name", data => data.Name),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>("Sort", data => data.Sort),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>("DisplayNumber", data => data.DisplayNumber),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified)),
            };
        }
    }
}
