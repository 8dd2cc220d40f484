/*
 * Defines the CSV columns for ts_DataBuehnenJahrbuchSubdivision records. Its FormId column refers
 * to the key from the form builder, and its own SubdivisionId is the key that the function builder
 * refers to.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_8
{
    public class BuehnenJahrbuchSubdivisionDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchSubdivision>
    {
        #region Overrides of DataBuilderBase<ts_DataBuehnenJahrbuchSubdivision>

        /// <summary>
        /// Initialize the list of functions used by the column builders
        /// </summary>
        protected override Tuple<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>[] InitializeFunctions()
        {
            // Name, Sort and DisplayNumber are returned as stored, with no line-break conversion
            // or other formatting, so any line breaks in Name reach the CSV unchanged. The
            // explicit Func around each lambda gives Tuple.Create a concrete type to infer, which
            // keeps every element of new[] the same tuple type.
            return new[]
            {
                Tuple.Create("SubdivisionId", new Func<ts_DataBuehnenJahrbuchSubdivision, object>(data => data.SubdivisionId)),
                Tuple.Create("FormId", new Func<ts_DataBuehnenJahrbuchSubdivision, object>(data => data.FormId)),
                Tuple.Create("Name", new Func<ts_DataBuehnenJahrbuchSubdivision, object>(data => data.Name)),
                Tuple.Create("Sort", new Func<ts_DataBuehnenJahrbuchSubdivision, object>(data => data.Sort)),
                Tuple.Create("DisplayNumber", new Func<ts_DataBuehnenJahrbuchSubdivision, object>(data => data.DisplayNumber)),
                Tuple.Create("LastModifiedOn",  new Func<ts_DataBuehnenJahrbuchSubdivision, object>(data => ExportHelper.GetInvariantLongDate(data.LastModified))),
                Tuple.Create("LastModifiedBy",  new Func<ts_DataBuehnenJahrbuchSubdivision, object>(data => ExportHelper.GetUserName(data.UserModified)))
            };
        }

        #endregion
    }
}
