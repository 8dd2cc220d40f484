/*
 * Maps Buehnen Jahrbuch subdivision records to CSV columns by giving the CsvDataBuilder base
 * header names, each paired with a function that reads one field of a
 * ts_DataBuehnenJahrbuchSubdivision. Each row ties to its form through FormId, the key header of
 * the form builder.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_4
{
    public class BuehnenJahrbuchSubdivisionDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchSubdivision>
    {
        protected override Tuple<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>[] InitializeFunctions()
        {
            // Both SubdivisionId and FormId are written here, so a subdivision sits between forms
            // and functions, whose rows carry SubdivisionId; DisplayNumber is exported as stored.
            return new[]
                {
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>("SubdivisionId", data => data.SubdivisionId),
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>("FormId", data => data.FormId),
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>("Name", data => data.Name),
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>("Sort", data => data.Sort),
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>("DisplayNumber", data => data.DisplayNumber),
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
                };
        }
    }
}
