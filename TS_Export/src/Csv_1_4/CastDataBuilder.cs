/*
 * Exports ts_DataBesetzung records as CSV rows that tie an activity, a role and a person together.
 * It does so by supplying the CsvDataBuilder base with header names paired with value-reading
 * functions.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_4
{
    public class CastDataBuilder : CsvDataBuilder<ts_DataBesetzung>
    {
        protected override Tuple<string, Func<ts_DataBesetzung, object>>[] InitializeFunctions()
        {
            // The person column is headed PersId here, whereas the persons-functions builder uses
            // PersonId for the same PersNr field.
            return new[]
                {
                    new Tuple<string, Func<ts_DataBesetzung, object>>("ActivityId", data => data.AuffNr),
                    new Tuple<string, Func<ts_DataBesetzung, object>>("RoleId", data => data.RolleId),
                    new Tuple<string, Func<ts_DataBesetzung, object>>("PersId", data => data.PersNr),
                    new Tuple<string, Func<ts_DataBesetzung, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                    new Tuple<string, Func<ts_DataBesetzung, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
                };
        }
    }
}
