/*
 * Defines the CSV columns for ts_DataBuehnenJahrbuchForm records. Its DepartmentId column carries
 * the same key that the department builder writes under DepartmentId, so the two exports can be
 * related by that value.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_8
{
    public class BuehnenJahrbuchFormDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchForm>
    {
        #region Overrides of DataBuilderBase<ts_DataBuehnenJahrbuchForm>

        /// <summary>
        /// Initialize the list of functions used by the column builders
        /// </summary>
        protected override Tuple<string, Func<ts_DataBuehnenJahrbuchForm, object>>[] InitializeFunctions()
        {
            // The column is named "Sort", but it is filled from OrderIndex, not from a property
            // named Sort. Renaming either side changes the CSV header or the data behind it. The
            // explicit Func wrappers are needed so that Tuple.Create can infer one common element
            // type for new[].
            return new[]
            {
                Tuple.Create("FormId", new Func<ts_DataBuehnenJahrbuchForm, object>(data => data.FormId)),
                Tuple.Create("DepartmentId", new Func<ts_DataBuehnenJahrbuchForm, object>(data => data.DepartmentId)),
                Tuple.Create("Name", new Func<ts_DataBuehnenJahrbuchForm, object>(data => data.Name)),
                Tuple.Create("Sort", new Func<ts_DataBuehnenJahrbuchForm, object>(data => data.OrderIndex)),
                Tuple.Create("DisplayName", new Func<ts_DataBuehnenJahrbuchForm, object>(data => data.DisplayName)),
                Tuple.Create("LastModifiedOn",  new Func<ts_DataBuehnenJahrbuchForm, object>(data => ExportHelper.GetInvariantLongDate(data.LastModified))),
                Tuple.Create("LastModifiedBy",  new Func<ts_DataBuehnenJahrbuchForm, object>(data => ExportHelper.GetUserName(data.UserModified)))
            };
        }

        #endregion
    }
}
