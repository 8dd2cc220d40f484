/*
 * Turns ts_DataBuehnenJahrbuchSubdivision records into CSV rows for the 1.3 export. The override
 * supplies seven name/accessor pairs. SubdivisionId, FormId, Name, Sort and DisplayNumber are
 * copied as raw property values. Only the last-modified date and user are converted by
 * ExportHelper.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_3
{
    public class BuehnenJahrbuchSubdivisionDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchSubdivision>
    {
        protected override Tuple<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>[] InitializeFunctions()
        {
            // BuehnenJahrbuchFunctionDataBuilder also writes a column named SubdivisionId. Name
            // goes out as it is, without the ExportHelper.ConvertLineBreaks call that
            // ContactCategoriesDataBuilder and ModuleGroupDataBuilder apply to their Name columns.
            return new[]
                       {
                           Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>(
                               "SubdivisionId", data => data.SubdivisionId),
                           Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>(
                               "FormId", data => data.FormId),
                           Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>(
                               "Name", data => data.Name),
                           Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>(
                               "Sort", data => data.Sort),
                           Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>(
                               "DisplayNumber", data => data.DisplayNumber),
                           Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>(
                               "LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                           Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>(
                               "LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
                       };
        }
    }
}
