/*
 * Defines the CSV columns for ts_DataBuehnenJahrbuchForm records. Each form row carries the
 * DepartmentId of the department it belongs to, so this file's output can be matched to the
 * department export by that id.
 */
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_3
{
    public class BuehnenJahrbuchFormDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchForm>
    {
        #region Implementation of CsvDataBuilder<ts_DataBuehnenJahrbuchForm>

        /// <summary>
        /// Header names do not always match property names. The "Sort" column reads OrderIndex,
        /// while Name and DisplayName are separate columns, both written exactly as stored.
        /// </summary>
        protected override System.Tuple<string, System.Func<ts_DataBuehnenJahrbuchForm, object>>[] InitializeFunctions()
        {
            // There are seven entries in a fixed order. The last two follow the same
            // LastModifiedOn and LastModifiedBy pattern found in every builder here.
            return new[]
                       {
                           System.Tuple.Create<string, System.Func<ts_DataBuehnenJahrbuchForm, object>>("FormId", data => data.FormId),
                           System.Tuple.Create<string, System.Func<ts_DataBuehnenJahrbuchForm, object>>("DepartmentId", data => data.DepartmentId),
                           System.Tuple.Create<string, System.Func<ts_DataBuehnenJahrbuchForm, object>>("Name", data => data.Name),
                           System.Tuple.Create<string, System.Func<ts_DataBuehnenJahrbuchForm, object>>("Sort", data => data.OrderIndex),
                           System.Tuple.Create<string, System.Func<ts_DataBuehnenJahrbuchForm, object>>("DisplayName", data => data.DisplayName),
                           System.Tuple.Create<string, System.Func<ts_DataBuehnenJahrbuchForm, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),
                           System.Tuple.Create<string, System.Func<ts_DataBuehnenJahrbuchForm, object>>("LastModifiedBy", data => data.UserModified.GetUserName())
                       };
        }

        #endregion
    }
}
