/*
 * Defines the CSV columns for ts_DataBuehnenJahrbuchDepartment records: an id, a name, a sort
 * value and the last-modified details, each paired with a reader for one property.
 */
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_3
{
    public class BuehnenJahrbuchDepartmentDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchDepartment>
    {
        #region Implementation of CsvDataBuilder<ts_DataBuehnenJahrbuchDepartment>

        /// <summary>
        /// Name and Sort are returned exactly as stored, with no ConvertLineBreaks call like the
        /// one the branch builder applies to its name. Only the date and the user are converted.
        /// </summary>
        protected override System.Tuple<string, System.Func<ts_DataBuehnenJahrbuchDepartment, object>>[] InitializeFunctions()
        {
            return new[]
                       {
                           System.Tuple.Create<string, System.Func<ts_DataBuehnenJahrbuchDepartment, object>>("DepartmentId", data => data.DepartmentId),
                           System.Tuple.Create<string, System.Func<ts_DataBuehnenJahrbuchDepartment, object>>("Name", data => data.Name),
                           System.Tuple.Create<string, System.Func<ts_DataBuehnenJahrbuchDepartment, object>>("Sort", data => data.Sort),
                           System.Tuple.Create<string, System.Func<ts_DataBuehnenJahrbuchDepartment, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),
                           System.Tuple.Create<string, System.Func<ts_DataBuehnenJahrbuchDepartment, object>>("LastModifiedBy", data => data.UserModified.GetUserName())
                       };
        }

        #endregion
    }
}
