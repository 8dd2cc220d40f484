/*
 * Defines the Csv_1_2 export columns for ts_DataBuehnenJahrbuchSubdivision records. Each header is
 * paired with a lambda that reads one field; the dates and user names go through ExportHelper.
 */
using System;
using Jalbeno.Export.Csv;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Export.Csv_1_2
{
    public class BuehnenJahrbuchSubdivisionDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchSubdivision>
    {
        protected override Tuple<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>[] InitializeFunctions()
        {
            return new[]
			{
				Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>("SubdivisionId", (data) => data.SubdivisionId),
				Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>("FormId", (data) => data.FormId),
				Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>("Name", (data) => data.Name),
				Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>("Sort", (data) => data.Sort),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>("DisplayNumber", (data) => data.DisplayNumber),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>("LastModifiedOn", (data) => ExportHelper.GetInvariantLongDate(data.LastModified)),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>("LastModifiedBy", (data) => ExportHelper.GetUserName(data.UserModified))
			};
        }
    }
}
