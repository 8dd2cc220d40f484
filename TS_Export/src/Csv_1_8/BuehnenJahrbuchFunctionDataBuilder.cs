/*
 * Defines the CSV columns for ts_DataBuehnenJahrbuchFunction records. SubdivisionId refers to the
 * key written by the subdivision builder, and the SortByGender flag is the only value here
 * converted from bool to text.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_8
{
    public class BuehnenJahrbuchFunctionDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchFunction>
    {
        #region Overrides of DataBuilderBase<ts_DataBuehnenJahrbuchFunction>

        /// <summary>
        /// Initialize the list of functions used by the column builders
        /// </summary>
        protected override Tuple<string, Func<ts_DataBuehnenJahrbuchFunction, object>>[] InitializeFunctions()
        {
            // SortByGender is passed through ExportHelper.ConvertBoolToString rather than boxed as
            // a bool, so the CSV holds that helper's text form of the flag. Each lambda is wrapped
            // in an explicit Func because Tuple.Create cannot infer a type from an untyped lambda.
            return new[] 
            {
                Tuple.Create("FunctionId",  new Func<ts_DataBuehnenJahrbuchFunction, object>(data => data.FunctionId)),
                Tuple.Create("SubdivisionId",  new Func<ts_DataBuehnenJahrbuchFunction, object>(data => data.SubdivisionId)),
                Tuple.Create("Name",  new Func<ts_DataBuehnenJahrbuchFunction, object>(data => data.Name)),
                Tuple.Create("Sort",  new Func<ts_DataBuehnenJahrbuchFunction, object>(data => data.Sort)),
                Tuple.Create("SortByGender",  new Func<ts_DataBuehnenJahrbuchFunction, object>(data => ExportHelper.ConvertBoolToString(data.SortByGender))),
                Tuple.Create("LastModifiedOn",  new Func<ts_DataBuehnenJahrbuchFunction, object>(data => ExportHelper.GetInvariantLongDate(data.LastModified))),
                Tuple.Create("LastModifiedBy",  new Func<ts_DataBuehnenJahrbuchFunction, object>(data => ExportHelper.GetUserName(data.UserModified)))
            };
        }

        #endregion
    }
}
