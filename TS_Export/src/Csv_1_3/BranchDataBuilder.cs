/*
 * Defines the CSV columns for ts_DataSparte records: an id, a name and the last-modified details.
 */
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_3
{
    public class BranchDataBuilder : CsvDataBuilder<ts_DataSparte>
    {
        #region Implementation of CsvDataBuilder<ts_DataSparte>

        /// <summary>
        /// Name goes through ConvertLineBreaks before it is written. SparteID is returned unchanged
        /// as BranchId.
        /// </summary>
        protected override System.Tuple<string, System.Func<ts_DataSparte, object>>[] InitializeFunctions()
        {
            return new[]
                       {
                           new System.Tuple<string, System.Func<ts_DataSparte, object>>("BranchId", data => data.SparteID),
                           new System.Tuple<string, System.Func<ts_DataSparte, object>>("Name", data => data.Name.ConvertLineBreaks()),
                           new System.Tuple<string, System.Func<ts_DataSparte, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),
                           new System.Tuple<string, System.Func<ts_DataSparte, object>>("LastModifiedBy", data => data.UserModified.GetUserName())
                       };
        }

        #endregion
    }
}
