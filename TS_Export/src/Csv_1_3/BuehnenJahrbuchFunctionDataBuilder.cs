/*
 * Maps each ts_DataBuehnenJahrbuchFunction record to a CSV row in the 1.3 export.
 * InitializeFunctions pairs each column name with a lambda that reads that column's value from one
 * record. FunctionId, SubdivisionId, Name and Sort are returned as raw property values. The flag,
 * the modification date and the modifying user are first turned into text by ExportHelper.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_3
{
    public class BuehnenJahrbuchFunctionDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchFunction>
    {
        /// <summary>
        /// Builds a new array on every call and hands the base CsvDataBuilder the name/accessor
        /// pairs. Each accessor takes a single record and returns its value boxed as object.
        /// </summary>
        protected override Tuple<string, Func<ts_DataBuehnenJahrbuchFunction, object>>[] InitializeFunctions()
        {
            return new[]
                       {
                           Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>(
                               "FunctionId", data => data.FunctionId),
                           Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>(
                               "SubdivisionId", data => data.SubdivisionId),
                           Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("Name", data => data.Name),
                           Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("Sort", data => data.Sort),
                           Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>(
                               "SortByGender", data => ExportHelper.ConvertBoolToString(data.SortByGender)),
                           Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>(
                               "LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                           Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>(
                               "LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
                       };
        }
    }
}
