/*
 * Defines the CSV column layout for ts_DataBesetzung records: this CsvDataBuilder subclass pairs
 * each column name with a function that reads that column's value from one record, and formats the
 * two trailing audit columns through ExportHelper.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_0
{
    public class CastDataBuilder : CsvDataBuilder<ts_DataBesetzung>
    {
        protected override Tuple<string, Func<ts_DataBesetzung, object>>[] InitializeFunctions()
        {
            // Identifier columns pass the raw field through, boxed as object.
            return new Tuple<string, Func<ts_DataBesetzung, object>>[]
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
