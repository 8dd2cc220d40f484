/*
 * Defines the CSV columns for cast entries (ts_DataBesetzung). Each row links an activity, a role
 * and a person by their identifiers and adds modification data and a sort value.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_8
{
    public class CastDataBuilder : CsvDataBuilder<ts_DataBesetzung>
    {
        #region Overrides of DataBuilderBase<ts_DataBesetzung>

        /// <summary>
        /// Initialize the list of functions used by the column builders
        /// </summary>
        protected override Tuple<string, Func<ts_DataBesetzung, object>>[] InitializeFunctions()
        {
            // Sort is listed after LastModifiedBy, unlike the other builders here, where the
            // modification columns come last. The trailing comma after the last element is legal
            // in a C# array initializer. The three identifier columns are renamed from AuffNr,
            // RolleId and PersNr.
            return new[] 
            {
                new Tuple<string, Func<ts_DataBesetzung, object>>("ActivityId",  data => data.AuffNr),
                new Tuple<string, Func<ts_DataBesetzung, object>>("RoleId",  data => data.RolleId),
                new Tuple<string, Func<ts_DataBesetzung, object>>("PersId",  data => data.PersNr),
                new Tuple<string, Func<ts_DataBesetzung, object>>("LastModifiedOn",  data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                new Tuple<string, Func<ts_DataBesetzung, object>>("LastModifiedBy",  data => ExportHelper.GetUserName(data.UserModified)),
                new Tuple<string, Func<ts_DataBesetzung, object>>("Sort",  data => data.CastOrderIndex),
            };
        }

        #endregion
    }
}
