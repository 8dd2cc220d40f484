/*
 * Defines the CSV columns for branch records. Each entry pairs a column name with a lambda that
 * reads or formats one field of a ts_DataSparte, and the array is handed to the CsvDataBuilder
 * base through this override.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_8
{
    public class BranchDataBuilder : CsvDataBuilder<ts_DataSparte>
    {
        #region Overrides of DataBuilderBase<ts_DataSparte>

        /// <summary>
        /// Initialize the list of functions used by the column builders
        /// </summary>
        protected override Tuple<string, Func<ts_DataSparte, object>>[] InitializeFunctions()
        {
            // The explicit Tuple<string, Func<...>> constructor gives each lambda its delegate
            // type directly, so no cast is needed. Name goes through ConvertLineBreaks, while
            // SparteID is returned unchanged and boxed to object.
            return new[] 
            {
                new Tuple<string, Func<ts_DataSparte, object>>("BranchId",  data => data.SparteID),
                new Tuple<string, Func<ts_DataSparte, object>>("Name",  data => ExportHelper.ConvertLineBreaks(data.Name)),
                new Tuple<string, Func<ts_DataSparte, object>>("LastModifiedOn",  data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                new Tuple<string, Func<ts_DataSparte, object>>("LastModifiedBy",  data => ExportHelper.GetUserName(data.UserModified))
            };
        }

        #endregion
    }
}
