/*
 * Defines the CSV columns for ts_DataBuehnenJahrbuchDepartment records as name and value-function
 * pairs. The identifier, name and sort value pass through unchanged, and only the modification
 * date and user are formatted by ExportHelper.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_8
{
    public class BuehnenJahrbuchDepartmentDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchDepartment>
    {
        #region Overrides of DataBuilderBase<ts_DataBuehnenJahrbuchDepartment>

        /// <summary>
        /// Initialize the list of functions used by the column builders
        /// </summary>
        protected override Tuple<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>[] InitializeFunctions()
        {
            // Tuple.Create infers its type arguments from its arguments, but a bare lambda has no
            // type. Each function is therefore wrapped in an explicit Func, which also gives every
            // element the same tuple type for the new[] array. Name is written without
            // ConvertLineBreaks, unlike the branch and contact category exports.
            return new[] 
            {
                Tuple.Create("DepartmentId",  new Func<ts_DataBuehnenJahrbuchDepartment, object>(data => data.DepartmentId)),
                Tuple.Create("Name",  new Func<ts_DataBuehnenJahrbuchDepartment, object>(data => data.Name)),
                Tuple.Create("Sort",  new Func<ts_DataBuehnenJahrbuchDepartment, object>(data => data.Sort)),
                Tuple.Create("LastModifiedOn",  new Func<ts_DataBuehnenJahrbuchDepartment, object>(data => ExportHelper.GetInvariantLongDate(data.LastModified))),
                Tuple.Create("LastModifiedBy",  new Func<ts_DataBuehnenJahrbuchDepartment, object>(data => ExportHelper.GetUserName(data.UserModified)))
            };
        }

        #endregion
    }
}
